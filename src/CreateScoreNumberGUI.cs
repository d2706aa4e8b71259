/*
 * Shows a score message as a floating label in the NGUI layer through a static method, with
 * settings that this scene instance copies into static fields in Awake. The label is added under a
 * child found by path. It then moves up, scales in from zero and fades out on separate timings,
 * and is destroyed when the fade ends.
 */
using UnityEngine;

public class CreateScoreNumberGUI : MonoBehaviour {

	[SerializeField]
	private GameObject GUINumberPrefab;

	private static GameObject _this;
	private static GameObject _numberPrefab;
	/// <summary>
	/// Found on the first call that sees it null, then reused by later calls.
	/// </summary>
	private static GameObject _GUIRoot;

	[SerializeField]
	private float animationYTime = 2.0f;
	[SerializeField]
	private float animationY = 200;
	[SerializeField]
	private float animationScaleTime = 2.0f;
	[SerializeField]
	private float animationScale = 1.3f;
	[SerializeField]
	private float fadeStartTime = 2.5f;
	[SerializeField]
	private float fadeOutTime = 1.0f;

	private static float _animationYTime;
	private static float _animationY;
	private static float _animationScaleTime;
	private static float _animationScale;
	private static float _fadeStartTime;
	private static float _fadeOutTime;

	void Awake()
	{

		//  staticを初期化
		_this = this.gameObject;
		_numberPrefab = GUINumberPrefab;
		_animationYTime = animationYTime;
		_animationY = animationY;
		_animationScaleTime = animationScaleTime;
		_animationScale = animationScale;
		_fadeStartTime = fadeStartTime;
		_fadeOutTime = fadeOutTime;

	}


	/// <summary>
	/// Craetes the score number.
	/// </summary>
	/// <returns>The number.</returns>
	/// <param name="message">Message.</param>
	/// <param name="pos">Position.</param>
	public static GameObject createScoreNumber( string message, Vector3 pos )
	{
		
		//  生成元が無ければNull
		if( _this == null ){ return null; }

		//	GUI用親オブジェクトを取得
		if( _GUIRoot == null ){

			// The path is relative to the creating instance's transform.
			_GUIRoot = _this.transform.FindChild("GUI/Items").gameObject;

		}

		//	GeniusLabel生成
		GameObject obj = NGUITools.AddChild( _GUIRoot, _numberPrefab ) ;
		obj.GetComponent<UILabel>().text = message;
		
		//  位置移動を作る
		TweenPosition tweenPos = obj.GetComponent<TweenPosition>() ;
		// pos is used directly as the tween start; with the default animationY of 200, the label
		// ends 200 units above it.
		tweenPos.from = pos ;
		tweenPos.to = pos + new Vector3( 0, _animationY, 0.0f ) ;
		tweenPos.duration = _animationYTime ;
		tweenPos.enabled = true ;
		tweenPos.ResetToBeginning() ;
		
		//  サイズ変更を作る
		TweenScale tweenScale = obj.GetComponent<TweenScale>() ;
		tweenScale.duration = _animationScaleTime ;
		tweenScale.from = Vector3.zero ;
		tweenScale.to = new Vector3( _animationScale, _animationScale, 0.0f ) ;
		tweenScale.enabled = true ;
		tweenScale.ResetToBeginning() ;
		
		//  アルファ値変更を作る
		TweenAlpha alpha = obj.GetComponent<TweenAlpha>() ;
		alpha.duration = _fadeOutTime ;
		// The fade waits fadeStartTime before it runs, so with the defaults it runs from 2.5 s to
		// 3.5 s, which is when the object is destroyed.
		alpha.delay = _fadeStartTime ;
		alpha.from = 1 ;
		alpha.to = 0 ;
		alpha.enabled = true ;
		alpha.ResetToBeginning() ;		
		//  アニメーション時間+表示時間で数表示のオブジェクトの削除
		Destroy( obj, _fadeStartTime + _fadeOutTime ) ;

		//  作成したオブジェクトを返す
		return obj ;

	}
}
