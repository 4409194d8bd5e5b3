using UnityEngine;

/// <summary>
/// Sound effects and music, played through two AudioSources on an object of its own that is made
/// when first used and kept across level loads.
/// </summary>
public static class fgAudio
{
	private static GameObject _object;
	private static AudioSource _sound;
	private static AudioSource _music;
	private static float _fadeTime;
	private static float _fadeLeft;

	private static void Create()
	{
		if(_object != null)
			return;
		_object = new GameObject("fgAudio");
		Object.DontDestroyOnLoad(_object);
		_sound = _object.AddComponent<AudioSource>();
		_music = _object.AddComponent<AudioSource>();
		_music.loop = true;
		_object.AddComponent<MusicFader>();
	}

	public static void Play(AudioClip pClip)
	{
		Create();
		_sound.clip = pClip;
		_sound.Play();
	}

	/// <summary>
	/// Plays one clip of the list, picked at random.
	/// </summary>
	public static void Play(AudioClip[] pClips)
	{
		Play(pClips[Random.Range(0, pClips.Length)]);
	}

	public static void PlayMusic(AudioClip pClip)
	{
		Create();
		_fadeLeft = 0;
		_music.clip = pClip;
		_music.volume = 1;
		_music.Play();
	}

	public static bool IsMusicPlaying()
	{
		return _music != null && _music.isPlaying;
	}

	/// <summary>
	/// Fades the music's volume to 0 over pFadeTime seconds, then stops it.
	/// </summary>
	public static void StopMusic(float pFadeTime)
	{
		if(IsMusicPlaying() == false)
			return;
		_fadeTime = _fadeLeft = pFadeTime;
		if(pFadeTime <= 0)
			_music.Stop();
	}

	private class MusicFader : MonoBehaviour
	{
		void Update()
		{
			if(_fadeLeft <= 0)
				return;
			_fadeLeft -= Time.deltaTime;
			_music.volume = Mathf.Max(0, _fadeLeft/_fadeTime);
			if(_fadeLeft <= 0)
				_music.Stop();
		}
	}
}
