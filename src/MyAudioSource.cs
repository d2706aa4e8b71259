/*
 * Wraps an AudioSource, added in Awake, with flags for playing, paused and fading states, and runs
 * linear volume fades frame by frame in Update. play, replay, stop, pause and resume set the flags
 * together; fadeIn and fadeOut start only from a suitable state and store the fade length and
 * reference volume that Update reads.
 */
using UnityEngine;

public class MyAudioSource : MonoBehaviour {
	public AudioSource source;

	public bool isPlaying { get; private set; }
	public bool isPausing { get; private set; }
	public bool isFadingIn { get; private set; }
	public bool isFadingOut { get; private set; }
	/// <summary>
	/// Target volume of a fade-in, or the level a fade-out starts from; restored when a fade is cut
	/// short.
	/// </summary>
	private float startVolume;
	private float fadeTime;
	private float deltaTime;

	public AudioClip clip {
		get {
			return source.clip;
		}
		private set { }
	}

	void Awake() {
		source = gameObject.AddComponent<AudioSource>();

		isPlaying = false;
		isPausing = false;
		isFadingIn = false;
		isFadingOut = false;
	}

	void Update() {
		// While paused, fades are skipped, so the elapsed time freezes.
		if (isFadingIn && !isPausing) {
			deltaTime += Time.deltaTime;
			// Clamping lets the exact equality check below end the fade. E.g. a 2 s fade to 0.8
			// gives volume 0.2 after 0.5 s.
			if (deltaTime > fadeTime) {
				deltaTime = fadeTime;
			}

			source.volume = deltaTime / fadeTime * startVolume;

			if (deltaTime == fadeTime) {
				isFadingIn = false;

				source.volume = startVolume;
			}
		} else if (isFadingOut && !isPausing) {
			deltaTime += Time.deltaTime;
			if (deltaTime > fadeTime) {
				deltaTime = fadeTime;
			}
			
			source.volume = (1 - deltaTime / fadeTime) * startVolume;
			
			if (deltaTime == fadeTime) {
				isFadingOut = false;

				source.volume = startVolume;
				
				stop();
			}
		}

		// Clears isPlaying once the source stops on its own, such as a clip reaching its end.
		if (isPlaying && !source.isPlaying) {
			isPlaying = false;
		}
	}

	public void setLoop(bool loop) {
		source.loop = loop;
	}

	public void setVolume(float volume) {
		// Ignored during a fade, whose volume Update sets each frame.
		if (isFadingIn || isFadingOut) {
			return;
		}

		source.volume = volume;
	}

	public void play(AudioClip clip, float volume) {
		if (isPlaying) {
			// Asking for the clip already playing neither restarts it nor changes its volume.
			if (source.clip == clip) {
				return;
			} else {
				source.Stop();
			}
		}
		if (isPausing) {
			source.Stop();
		}

		source.clip = clip;
		source.volume = volume;
		source.Play();

		isPlaying = true;
		isPausing = false;
		isFadingIn = false;
		isFadingOut = false;
	}

	public void replay() {
		if (source.clip == null) {
			return;
		}

		source.Stop();

		if (isFadingIn || isFadingOut) {
			source.volume = startVolume;
		}

		source.Play();

		isPlaying = true;
		isPausing = false;
		isFadingIn = false;
		isFadingOut = false;
	}

	public void stop() {
		source.Stop();

		if (isFadingIn || isFadingOut) {
			source.volume = startVolume;
		}

		isPlaying = false;
		isPausing = false;
		isFadingIn = false;
		isFadingOut = false;
	}

	public void pause() {
		if (!isPlaying || isPausing) {
			return;
		}

		source.Pause();
		isPlaying = false;
		isPausing = true;
	}

	public void resume() {
		if (!isPausing) {
			return;
		}

		source.Play();
		isPlaying = true;
		isPausing = false;
	}

	public void fadeIn(AudioClip clip, float time, float volume) {
		// Starts only from idle; the clip begins at volume 0 and rises to volume.
		if (time <= 0 || isPlaying || isPausing || isFadingIn || isFadingOut) {
			return;
		}

		play(clip, 0);

		startVolume = volume;
		deltaTime = 0;
		fadeTime = time;

		isFadingIn = true;
	}

	public void fadeOut(float time) {
		// A paused source is rejected here because pause clears isPlaying.
		if (time <= 0 || !isPlaying || isPausing || isFadingIn || isFadingOut) {
			return;
		}

		startVolume = source.volume;
		deltaTime = 0;
		fadeTime = time;

		isFadingOut = true;
	}
}
