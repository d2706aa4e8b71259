// Stands in for part of the Unity engine: AudioSource, AudioClip, AudioListener (they hold their values and play nothing).
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; internal set; }
	}

	public class AudioSource : Behaviour
	{
		bool playing;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public float time { get; set; }
		/// <summary>True from Play until Stop or Pause.</summary>
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; time = 0f; }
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
