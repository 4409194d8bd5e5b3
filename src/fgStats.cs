using UnityEngine;

/// <summary>
/// Named stats, kept in a persistent StorageUnit of their own, apart from fgStorage.persistent.
/// </summary>
public static class fgStats
{
	/// <summary>
	/// INT keeps a whole number, TIME seconds.
	/// </summary>
	public enum TYPE
	{
		INT,TIME
	}
	/// <summary>
	/// ACCUMULATE adds the value to the kept total.
	/// </summary>
	public enum SORT
	{
		ACCUMULATE
	}

	private static StorageUnit _stats = new StorageUnit("stats", true);

	public static void Set(string pID, float pValue, TYPE pType, SORT pSort)
	{
		if(pSort == SORT.ACCUMULATE)
			pValue += GetBest(pID);
		if(pType == TYPE.INT)
			_stats.Set(pID, Mathf.RoundToInt(pValue), true);
		else
			_stats.Set(pID, pValue, true);
	}

	/// <summary>
	/// The kept value; 0 for a stat never set.
	/// </summary>
	public static float GetBest(string pID)
	{
		return _stats.GetFloat(pID);
	}

	public static void Reset()
	{
		_stats.Delete();
	}
}
