using UnityEngine;

/// <summary>
/// The shared stores. persistent is kept in PlayerPrefs, so it survives a restart.
/// </summary>
public static class fgStorage
{
	public static StorageUnit persistent = new StorageUnit("persistent", true);
}
