using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	/// <summary>
	/// BGM再生アクションクラス
	/// </summary>
	[ActionCategory("Custom")]
	[Tooltip("Play BGM")]
	public class PlayBGMAction : FsmStateAction {
		/// <summary>
		/// A tag of BGM_TAG.NONE makes the action a no-op instead of calling the audio manager.
		/// </summary>
		[RequiredField]
		public BGM_TAG bgmTag;

		public override void Reset() {

		}

		/// <summary>
		/// Plays once and finishes immediately, so the state does not wait for the music.
		/// </summary>
		public override void OnEnter() {
			Play();
			Finish();
		}

		private void Play() {
			if(bgmTag != BGM_TAG.NONE) {
				Singleton<AudioManager>.Instance.playBGM(bgmTag);
			}
		}
	}

	/// <summary>
	/// 効果音再生アクションクラス
	/// </summary>
	[ActionCategory("Custom")]
	[Tooltip("Play SE")]
	public class PlaySEAction : FsmStateAction {
		[RequiredField]
		public SE_TAG setTag;

		public override void Reset() {

		}

		/// <summary>
		/// Finishes in the same frame, so the effect plays while the state moves on.
		/// </summary>
		public override void OnEnter() {
			Play();
			Finish();
		}

		private void Play() {
			if(setTag != SE_TAG.NONE) {
				Singleton<AudioManager>.Instance.playSE(setTag);
			}
		}
	}

	/// <summary>
	/// BGM停止アクションクラス
	/// </summary>
	[ActionCategory("Custom")]
	[Tooltip("Stop BGM")]
	public class StopBGMAction : FsmStateAction {

		public override void Reset() {

		}

		public override void OnEnter() {
			Stop();
			Finish();
		}

		private void Stop() {
			// Needs an AudioManager instance to exist; unlike the play actions there is no guard.
			Singleton<AudioManager>.Instance.stopBGM();
		}
	}
}
