/*
 * Spawns a floating number sprite from anywhere through a static method, using the prefab and
 * timing values that this scene instance copies into static fields in Awake. Each call
 * instantiates the prefab under that instance. It then starts a rise tween and a grow-from-zero
 * tween over the same duration, and schedules destruction once the animation time plus the display
 * time have passed.
 */
using UnityEngine;

public class CreateDamageNumberDisp : MonoBehaviour {

	[SerializeField]
	private GameObject numberPrefab;

	/// <summary>
	/// Set by Awake; until an instance has woken, createNumber returns null.
	/// </summary>
	private static GameObject _this;
	private static GameObject _numberPrefab;

	[SerializeField]
	private float animationTime = 1.0f;
	[SerializeField]
	private float animationY = 1.0f;
	[SerializeField]
	private float animationScale = 1.0f;
	[SerializeField]
	private float dispTime = 1.0f;
	private static float _animationTime;
	private static float _animationY;
	private static float _animationScale;
	private static float _dispTime;

	void Awake()
	{

		//  staticを初期化
		_this = this.gameObject;
		_numberPrefab = numberPrefab;
		_animationTime = animationTime;
		_animationY = animationY;
		_animationScale = animationScale;
		_dispTime = dispTime;

	}


	/// <summary>
	/// Craetes the number.
	/// </summary>
	/// <returns>The number.</returns>
	/// <param name="num">Number.</param>
	/// <param name="pos">Position.</param>
	public static GameObject createNumber( int num, Vector2 pos ){

		// Zero and negative values show nothing and return null.
		if( num <= 0 ){ return null; }

		//  生成元が無ければNull
		if( _this == null ){ return null; }

		GameObject obj = Instantiate( _numberPrefab, pos, Quaternion.identity ) as GameObject ;
		obj.GetComponent<SpriteNumber>().dispNumber(num);
		// Setting the parent keeps the world position, so the localPosition read below is relative
		// to this instance.
		obj.transform.parent = _this.transform ;

		//  位置移動を作る
		TweenPosition tweenPos = obj.GetComponent<TweenPosition>() ;
		tweenPos.from = obj.transform.localPosition ;
		// With the defaults of 1.0, the number rises one unit over one second and stays one more
		// second before it is destroyed.
		tweenPos.to = obj.transform.localPosition + new Vector3( 0, _animationY ) ;
		tweenPos.duration = _animationTime ;
		tweenPos.enabled = true ;
		tweenPos.ResetToBeginning() ;

		//  サイズ変更を作る
		TweenScale tweenScale = obj.GetComponent<TweenScale>() ;
		tweenScale.duration = _animationTime ;
		tweenScale.from = Vector3.zero ;
		tweenScale.to = new Vector3( _animationScale, _animationScale, 0.0f ) ;
		tweenScale.enabled = true ;
		tweenScale.ResetToBeginning() ;
		

		//  アニメーション時間+表示時間で数表示のオブジェクトの削除
		Destroy( obj, _animationTime + _dispTime ) ;

		//  作成したオブジェクトを返す
		return obj ;

	}
}
