// Stands in for part of the Unity engine: AudioSource and AudioClip (they hold their values and play nothing; a
// non-looping source stops after its clip's length).
namespace UnityEngine
{
	public class AudioClip : Object
	{
		// A placeholder clip from Resources.Load lasts a second.
		public float length { get; } = 1f;
	}

	public class AudioSource : Behaviour
	{
		bool playing;
		double ends;	// real time when a non-looping clip has played through (audio ignores timeScale)
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		/// <summary>True from Play until Stop or Pause, or until a non-looping clip has played through.</summary>
		public bool isPlaying { get { return playing && (loop || Time.realD < ends); } }
		public void Play() { playing = true; ends = Time.realD + (clip != null ? clip.length : 0f); }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
		public void PlayOneShot(AudioClip clip) { }
	}
}
