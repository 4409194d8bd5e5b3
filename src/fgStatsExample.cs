/*
 * Demo window that records stats through fgStats. Each Jump adds 1 as an accumulated INT. Start
 * and Stop add the seconds between the two clicks as accumulated TIME. Clear resets everything.
 * Labels show GetBest for both keys; a _startTime of 0 means not currently playing.
 */
using UnityEngine;

public class fgStatsExample : MonoBehaviour {
	private float _startTime;
	private Vector2 _scroll = Vector2.zero;
	
	void OnGUI()
	{
		GUI.Window(0,new Rect(Screen.width/2-Screen.width/4,Screen.height/2-Screen.height/3,Screen.width/4*2,Screen.height/3*2),OnWindow,"Stats Example");
	}
	
	void OnWindow(int pNum)
	{
		_scroll = GUILayout.BeginScrollView(_scroll);
		
		if(GUILayout.Button("Jump!",GUILayout.Height(48)))
		{
			fgStats.Set("jump",1,fgStats.TYPE.INT,fgStats.SORT.ACCUMULATE);
		}
		// Zero is the not-playing marker, which is why both Stop and Clear reset _startTime to 0.
		if(_startTime == 0)
		{
			if(GUILayout.Button("Start playing",GUILayout.Height(48)))
			{
				_startTime = Time.time;
			}
		}
		else
		{
			if(GUILayout.Button("Stop playing",GUILayout.Height(48)))
			{
				// Starting at 10 s and stopping at 25 s adds 15 to playtime.
				fgStats.Set("playtime",Time.time-_startTime,fgStats.TYPE.TIME,fgStats.SORT.ACCUMULATE);
				_startTime = 0;
			}
		}
		if(GUILayout.Button("Clear stats",GUILayout.Height(48)))
		{
			fgStats.Reset();
			_startTime = 0;
		}
		GUILayout.Space(8);
		GUILayout.Label("Total jumps: "+fgStats.GetBest("jump"));
		GUILayout.Label("Total playtime: "+fgStats.GetBest("playtime"));
		GUILayout.EndScrollView();
	}
}
