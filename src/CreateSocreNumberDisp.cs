/*
 * Spawns a floating sprite number through a static method and uses a separate prefab for negative
 * values. Prefabs and timing are copied into static fields by this scene instance's Awake. Each
 * call instantiates under that instance, runs a rise tween and a grow-from-zero tween over the
 * same duration, and destroys the object after the animation time plus the display time.
 */
using UnityEngine;

public class CreateSocreNumberDisp : MonoBehaviour {

	[SerializeField]
	private GameObject numberPrefab;

	[SerializeField]
	private GameObject minusNumberPrefab;

	private static GameObject _this;
	private static GameObject _numberPrefab;

	/// <summary>
	/// Used only for negative numbers; zero takes the normal prefab.
	/// </summary>
	private static GameObject _minusNumberPrefab;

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
		_minusNumberPrefab = minusNumberPrefab;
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
	public static GameObject createNumber( int num, Vector2 pos )
	{
		//  生成元が無ければNull
		if( _this == null ){ return null; }

		GameObject obj = null ;

		//	数字生成
		if( num >= 0 ){

			obj = Instantiate( _numberPrefab, pos, Quaternion.identity ) as GameObject;

		}
		else{

			// The negative value itself goes to dispNumber below, so that component decides how
			// the sign appears.
			obj = Instantiate( _minusNumberPrefab, pos, Quaternion.identity ) as GameObject;

		}
		obj.GetComponent<SpriteNumber>().dispNumber(num);
		obj.transform.parent = _this.transform ;

		//  位置移動を作る
		TweenPosition tweenPos = obj.GetComponent<TweenPosition>() ;
		tweenPos.from = obj.transform.localPosition ;
		// The rise starts from the local position after parenting: local (2, 3, 0) with animationY
		// 1 ends at (2, 4, 0).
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
