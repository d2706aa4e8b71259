// Stands in for part of the Unity engine: AudioSource, AudioClip, AudioListener (they hold their values and play nothing;
// a non-looping source stops after its clip's length).
namespace UnityEngine
{
	public class AudioClip : Object
	{
		// A placeholder clip from Resources.Load lasts a second.
		public float length { get; internal set; } = 1f;
	}

	public class AudioSource : Behaviour
	{
		bool playing;
		double ends;	// real time when a non-looping clip has played through (audio ignores timeScale)
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public float time { get; set; }
		/// <summary>True from Play until Stop or Pause, or until a non-looping clip has played through.</summary>
		public bool isPlaying { get { return playing && (loop || Time.realD < ends); } }
		public void Play() { playing = true; time = 0f; ends = Time.realD + (clip != null ? clip.length : 0f); }
		public void Stop() { playing = false; time = 0f; }
		public void Pause() { playing = false; }
		public void UnPause() { playing = true; }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}
}
