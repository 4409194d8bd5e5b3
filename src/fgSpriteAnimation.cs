/*
 * Animates a sibling fgSpriteMesh by writing frame indices into its Sprite property. Play picks a
 * named AnimationObject and resets the frame and timer. Update advances one frame whenever the
 * timer reaches 1/frameRate, then loops or stops at the end depending on the animation's type.
 * Stop clamps a frame into range and draws it.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("ElbeNix/2D/Sprite Animation")]
[RequireComponent(typeof(fgSpriteMesh))]
public class fgSpriteAnimation : MonoBehaviour
{
	[System.Serializable]
	public class AnimationObject
	{
		public enum Type
		{
			Once,Loop
		}
		public Type type;
		public string id = "New Animation";
		public int frameRate = 12;
		public List<int> frames = new List<int>();
	}
	[HideInInspector]
	public List<AnimationObject> animations = new List<AnimationObject>();
	[HideInInspector]
	public int playAutomatically = -1;

	private AnimationObject _currentAnim = null;
	private int _currentFrame = 0;
	private bool _isPlaying = false;
	
	public bool IsPlaying 
	{ 
		get
		{
			return _isPlaying;
		}
	}
	public string CurrentAnimationID
	{
		get
		{
			if(_currentAnim != null)
				return _currentAnim.id;
			return string.Empty;
		}
	}
	public int CurrentFrame
	{
		get
		{
			return _currentFrame;
		}
	}
	
	private fgSpriteMesh _spriteMesh;
	private float _animTimer;
	
	void Awake()
	{
		if(playAutomatically != -1)
		{
			// Play only sets fields, so calling it before _spriteMesh is fetched does no drawing.
			Play(animations[playAutomatically].id);
		}
		_spriteMesh = GetComponent<fgSpriteMesh>();
		
	}
	
	public void Play(string pID)
	{
		Play(pID,0);
	}
	/// <summary>
	/// Resumes the current animation at its current frame without resetting the timer.
	/// </summary>
	public void Play()
	{
		if(_currentAnim == null)
			return;
		_isPlaying = true;
	}
	public void Play(string pID, int pStartFrame)
	{
		_currentAnim = GetAnimationObjectFromID(pID);
		_currentFrame = pStartFrame;
		_isPlaying = true;
		_animTimer = 0;
	}
	public void Stop()
	{
		Stop(_currentFrame);
	}
	public void Stop(int pStopAtFrame)
	{
		if(_currentAnim == null)
			return;
		// With 3 frames, asking to stop at frame 7 clamps to 2.
		pStopAtFrame = Mathf.Clamp(pStopAtFrame,0, _currentAnim.frames.Count-1);
		
		_currentFrame = pStopAtFrame;
		
		DrawFrame(_currentAnim.frames[_currentFrame]);
		
		_isPlaying = false;
	}
	void Update()
	{
		if(_isPlaying)
		{
			_animTimer += Time.deltaTime;
			// At 12 fps the threshold is about 0.083 s. The timer resets to 0 rather than
			// subtracting, so at most one frame advances per Update.
			if(_animTimer>= 1/(float)_currentAnim.frameRate)
			{
				_currentFrame++;
				if(_currentFrame >= _currentAnim.frames.Count)
				{
					switch(_currentAnim.type)
					{
					case AnimationObject.Type.Once:
						_currentFrame = _currentAnim.frames.Count-1;
						Stop();
						break;
					case AnimationObject.Type.Loop:
						_currentFrame = 0;
						break;
					}
				}
				DrawFrame(_currentAnim.frames[_currentFrame]);
				_animTimer = 0;
			}
		}
	}
	
	private void DrawFrame(int pFrame)
	{
		_spriteMesh.Sprite = pFrame;
	}
	
	/// <summary>
	/// Returns the first animation whose id matches, or null if none does.
	/// </summary>
	private AnimationObject GetAnimationObjectFromID(string pID)
	{
		foreach(AnimationObject ao in animations)
		{
			if(ao.id == pID)
				return ao;
		}
		return null;
	}
}
