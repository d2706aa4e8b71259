/*
 * Shows an achievement banner that slides down from just above the top of the screen, stays for a
 * while, slides back up and then destroys itself. show fills in the icon and title, places the
 * banner and adds a position tween. Each tween end is handled by a method called by name, in a
 * fixed chain: ForwardTweenEndCall, then DispTimeEndCall after dispTime seconds, then
 * ReverseTweenEndCall.
 */
using UnityEngine;
using System;

public class AchievementPopUI : MonoBehaviour {

	Action showEndCallBack;
	
	[SerializeField]
	UISprite frameSprite;
	[SerializeField]
	UISprite iconSprite;
	[SerializeField]
	UILabel titleLabel;
	
	[SerializeField]
	AudioClip seAudio;

	TweenPosition tweenPos; 
	[SerializeField]
	float motionTime = 1f;	
	[SerializeField]
	float dispTime = 1f;
	
	// Use this for initialization
	void Awake () {
		gameObject.SetActive(false);
	}
	
	public void show(UIRoot guiRoot, UIAtlas atlas, string spriteName, string achieveName, Action callback) {
		
		iconSprite.atlas = atlas;
		iconSprite.spriteName = spriteName;
		titleLabel.text = achieveName;
		showEndCallBack = callback;
			
		// Half the screen height in UI units is the top edge; for example, a height of 640 with an
		// adjustment of 1 gives y = 320, and a 100-high frame starts at 370 and ends at 270.
		var y = (float)Screen.height * guiRoot.pixelSizeAdjustment * 0.5f;
		this.gameObject.transform.localPosition = new Vector3( 0, y + frameSprite.height * 0.5f, 0 );
		
		
		tweenPos = this.gameObject.AddComponent<TweenPosition>();
		tweenPos.from = this.gameObject.transform.localPosition;
		tweenPos.to = this.gameObject.transform.localPosition + new Vector3( 0, -frameSprite.height, 0 );
		tweenPos.duration = motionTime;
		tweenPos.eventReceiver = this.gameObject;
		// The finish handler is looked up by its name as a string, so renaming ForwardTweenEndCall
		// stops the chain without an error.
		tweenPos.callWhenFinished = "ForwardTweenEndCall";
		
		gameObject.SetActive( true );
		
		// SE再生
		if( seAudio != null ) {
			var se = GetComponent<AudioSource>();
			if( se != null ) {
				se.PlayOneShot( seAudio );
			}
		}
	}
	
	//==========================================================================================	
	
	/// <summary>
	/// TweenPositionの順再生完了コール
	/// </summary>
	void ForwardTweenEndCall() {
		
		// Invoke also calls by name, after dispTime seconds.
		Invoke( "DispTimeEndCall", dispTime );
	}
	
	//==========================================================================================	
	
	/// <summary>
	/// 表示時間が経過したらコール
	/// </summary>
	void DispTimeEndCall() {
		// Reversing moves the banner back to its starting point above the top edge, and the
		// handler is switched so this run ends in ReverseTweenEndCall.
		tweenPos.PlayReverse();
		tweenPos.eventReceiver = this.gameObject;
		tweenPos.callWhenFinished = "ReverseTweenEndCall";
	}
	
	//==========================================================================================	
	
	/// <summary>
	/// TweenPositionの逆再生完了コール
	/// </summary>
	void ReverseTweenEndCall() {
		if( showEndCallBack != null ) {
			showEndCallBack();
		}
		// The callback runs before the whole popup object is destroyed.
		Destroy(gameObject);
	}
}
