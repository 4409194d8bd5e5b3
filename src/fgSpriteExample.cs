/*
 * Hooks a sprite button's click event while enabled. Each click plays a sound, toggles another
 * sprite's animation, and sets the button text to the next action.
 */
using UnityEngine;

public class fgSpriteExample : MonoBehaviour {
	public fgSpriteMesh mySpriteMeshButton;
	public fgSpriteMesh myAnimatedSpriteMesh;
	
	public AudioClip clickSound;
	
	void OnEnable()
	{
		mySpriteMeshButton.OnButtonClicked += OnMyButton;
	}
	
	void OnDisable()
	{
		mySpriteMeshButton.OnButtonClicked -= OnMyButton;
	}
	
	void OnMyButton()
	{
		fgAudio.Play(clickSound);
		if(myAnimatedSpriteMesh.SpriteAnimation.IsPlaying)
		{
			myAnimatedSpriteMesh.SpriteAnimation.Stop();
			mySpriteMeshButton.SpriteTextMesh.Text = "Play!";
		}
		else
		{
			myAnimatedSpriteMesh.SpriteAnimation.Play();
			mySpriteMeshButton.SpriteTextMesh.Text = "Stop!";
		}
	}
}
