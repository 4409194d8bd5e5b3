/*
 * Demo window for fgStorage.persistent under the key "saveString". Awake restores any saved value
 * into the editable text, and Save writes it back. Get reads the stored value into the button's
 * own label. Clear deletes persistent storage and restores the default text.
 */
using UnityEngine;

public class fgStorageExample : MonoBehaviour
{
	private string _saveString = "Change me!";
	private string _loadedString = string.Empty;
	private Vector2 _scroll = Vector2.zero;

	void Awake()
	{
		// Checking Has first keeps the default text when nothing has been saved.
		if(fgStorage.persistent.Has("saveString"))
		{
			_saveString = fgStorage.persistent.GetString("saveString");
		}
	}
	
	void OnGUI()
	{
		GUI.Window(0,new Rect(Screen.width/2-Screen.width/4,Screen.height/2-Screen.height/3,Screen.width/4*2,Screen.height/3*2),OnWindow,"Storage Example");
	}
	
	void OnWindow(int pNum)
	{
		_scroll = GUILayout.BeginScrollView(_scroll);
		
		GUILayout.BeginHorizontal();
		_saveString = GUILayout.TextArea(_saveString,GUILayout.Width(100),GUILayout.Height(48));
		if(GUILayout.Button("Save String",GUILayout.Height(48)))
		{
			fgStorage.persistent.Set("saveString",_saveString,true);
		}
		GUILayout.EndHorizontal();
		
		// The button label shows the last loaded value, so it only changes after the button is
		// clicked.
		if(GUILayout.Button("Get saved string: "+_loadedString,GUILayout.Height(48)))
		{
			if(fgStorage.persistent.Has("saveString"))
				_loadedString = fgStorage.persistent.GetString("saveString");
			else
				_loadedString = "Nothing to load!";
		}
		if(GUILayout.Button("Clear storage",GUILayout.Height(48)))
		{
			// Fields are reset alongside the storage so the window shows nothing stale.
			fgStorage.persistent.Delete();
			_saveString = "Change me!";
			_loadedString = string.Empty;
		}
		GUILayout.EndScrollView();
	}
}
