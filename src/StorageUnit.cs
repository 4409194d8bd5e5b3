/*
 * Keeps the string values for one storage key in memory. When persistent, it writes each set value
 * and the id index to PlayerPrefs and reloads them on construction. The typed getters parse the
 * stored string and return 0, 0f or false when the id is missing or does not parse.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// String key-value store. When persistent, each value is mirrored to PlayerPrefs under
/// "_evrira_&lt;key&gt;_&lt;id&gt;", and an index of all ids is kept under
/// "_evrira_allkeys_&lt;key&gt;".
/// </summary>
public class StorageUnit {
	private string _key;
	private bool _persistent;

	private Dictionary<string, string> _variables;

	public StorageUnit(string pKey, bool pPersistent) {
		_key = pKey;
		_persistent = pPersistent;
		
		_variables = new Dictionary<string, string>();
		
		Load();
	}
	
	#region Get/Set
	public void Set(string pID, object value, bool overwrite) {
		// Persistence still runs when an existing value is kept, so the value and the index are
		// rewritten unchanged.
		if( Has(pID) == false || overwrite ) {
			_variables[pID] = value.ToString();
		}
		
		if( _persistent ) {
			SaveValue(pID);
		}
	}
	
	public string GetString(string pID) {
		if( Has(pID) ) {
			return _variables[pID];
		}
		return string.Empty;
	}
	
	public int GetInt(string pID) {
		if( Has(pID) == false ) {
			return 0;
		}
		int r = 0;
		int.TryParse(_variables[pID], out r);
		return r;
	}
	
	public float GetFloat(string pID) {
		if( Has(pID) == false ) {
			return 0f;
		}
		float r = 0f;
		float.TryParse(_variables[pID], out r);
		return r;
	}
	
	public bool GetBool(string pID) {
		if( Has(pID) == false ) {
			return false;
		}
		bool r = false;
		bool.TryParse(_variables[pID], out r);
		return r;
	}
	#endregion

	#region Delete
	public void Delete() {
		if( _persistent ) {
			foreach(KeyValuePair<string, string> entry in _variables) {
				PlayerPrefs.DeleteKey(GetSaveKey(entry.Key));
			}
		}
		
		// Removes each value's PlayerPrefs entry but leaves the index key in place. Load then
		// skips any ids whose entries are gone.
		_variables = new Dictionary<string, string>();
	}
	
	public void Delete(string pID) {
		if( Has(pID) == false ) {
			return;
		}
		if( _persistent ) {
			PlayerPrefs.DeleteKey(GetSaveKey(pID));
		}
		_variables.Remove(pID);
	}
	#endregion
	
	private void SaveValue(string pID) {
		if( _persistent == false ) {
			return;
		}

		PlayerPrefs.SetString(GetSaveKey(pID), _variables[pID]);

		// The index lists every id in memory, each followed by '%'. For ids a and b it reads
		// "a%b%".
		string all = string.Empty;
		foreach(KeyValuePair<string, string> entry in _variables) {
			all += entry.Key + "%";
		}		
		PlayerPrefs.SetString("_evrira_allkeys_" + _key, all);
	}

	private void Load() {
		if( _persistent == false ) {
			return;
		}

		string keysKey = "_evrira_allkeys_" + _key;
		if( PlayerPrefs.HasKey(keysKey) == false ) {
			return;
		}

		string[] keys = PlayerPrefs.GetString(keysKey).Split(new Char[] {'%'});
		foreach(string key in keys) {
			string saveKey = GetSaveKey(key);

			// Only ids whose value entry still exists are loaded.
			if( PlayerPrefs.HasKey(saveKey) ) {
				_variables.Add(key, PlayerPrefs.GetString(saveKey));
			}
		}
	}

	#region Properties
	public string StorageKey {
		get {
			return _key;
		}
	}

	public bool Has(string pID) {
		return _variables.ContainsKey(pID);
	}
	#endregion
	
	private string GetSaveKey(string pID) {
		return "_evrira_"+_key+"_"+pID;	
	}
	
	/// <summary>
	/// Returns the live dictionary, so changes made through it bypass persistence.
	/// </summary>
	public Dictionary<string, string> GetAll() {
		return _variables;
	}
}
