/*
 * Demo GUI that calls fgAudio from buttons: play one clip, play a random clip from a list, and
 * toggle music. Each frame, IsMusicPlaying decides whether Play or Stop Music is shown.
 */
using UnityEngine;

public class fgAudioExample : MonoBehaviour {
	public AudioClip singleAudioClip;
	public AudioClip[] multipleAudioClips;

	public AudioClip music;

	void OnGUI()
	{
		// The area is centred, half the screen wide and two-thirds high; on 800x600 it is x 200, y
		// 100, 400 by 400.
		GUILayout.BeginArea(new Rect(Screen.width/2-Screen.width/4,Screen.height/2-Screen.height/3,Screen.width/4*2,Screen.height/3*2));
		if(GUILayout.Button("Play single AudioClip",GUILayout.Height(48)))
		{
			fgAudio.Play(singleAudioClip);
		}
		if(GUILayout.Button("Play random AudioClip from list",GUILayout.Height(48)))
		{
			fgAudio.Play(multipleAudioClips);
		}
		if(!fgAudio.IsMusicPlaying())
		{
			if(GUILayout.Button("Play Music",GUILayout.Height(48)))
			{
				fgAudio.PlayMusic(music);
			}
		}
		else
		{
			if(GUILayout.Button("Stop Music",GUILayout.Height(48)))
			{
				fgAudio.StopMusic(0.5f);
			}
		}
		GUILayout.EndArea();
	}
}
