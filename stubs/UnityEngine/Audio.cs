// A stand-in for the Unity engine: audio sources and silent clips. Nothing is heard; every sound started is recorded.
namespace UnityEngine
{
	/// <summary>A silent placeholder with a name and a length in seconds.</summary>
	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1, volume = 1;
		public bool loop;
		bool _playing;
		float _playedAt;

		public void Play()
		{
			if (clip == null) return;
			_playing = true;
			_playedAt = Time.time;
			Engine.sounds.Add(gameObject.name + ": " + clip.name + (pitch != 1 ? " pitch " + pitch : "") + (loop ? " loop" : ""));
		}
		public void Stop() { _playing = false; }

		/// <summary>Until the clip's length has passed, or while it loops.</summary>
		public bool isPlaying { get { return _playing && clip != null && (loop || Time.time - _playedAt < clip.length); } }
	}
}
