/*
 * Draws a dotted trajectory preview while the player pulls, reading BallShooter's published pull.
 * The dots are created once in Start and afterwards only moved. They move only when the pull has
 * changed by more than unmoveLength since the last redraw.
 */
using UnityEngine;
using System.Collections.Generic;

public class OrbitLine : MonoBehaviour {

	BallShooter shooter;
	[SerializeField]GameObject pointSpritePrefab;

	GameObject orbitLineObjects = null;
	List<GameObject>	orbitPoints = new List<GameObject>();

	Vector2 preVec;

	[Label ("ブレ防止距離")][SerializeField]float unmoveLength = 0.02f; 		//1フレーム間の移動量がこの数値以下なら停止していると見なす
	[Label ("表示点の数")][SerializeField]int 	dispPointCount = 50; 
	[Label ("表示点の間隔")][SerializeField]int dispPointSpace = 3;

	[Label ("表示点の大きさ1")][SerializeField]float pointSize1 = 0.2f;
	[Label ("表示点の大きさ2")][SerializeField]float pointSize2 = 0.3f;
	
	void Start()
	{
		shooter = GetComponent<BallShooter>();

		orbitLineObjects = new GameObject();
		orbitLineObjects.name = "orbitLines";
		orbitLineObjects.transform.parent = transform;

		//オブジェクト生成
		for( int i=0; i<dispPointCount; ++i ){
			GameObject obj = Instantiate( pointSpritePrefab, transform.position, Quaternion.identity ) as GameObject;
			obj.transform.parent = orbitLineObjects.transform;

			// Every fifth dot, starting with the first, uses the larger size.
			if(i % 5 != 0)
			{
				obj.transform.localScale = new Vector3 (pointSize1, pointSize1, 0);
			}
			else
			{
				obj.transform.localScale = new Vector3 (pointSize2, pointSize2, 0);
			}
			orbitPoints.Add( obj );
		}
	}

	void Update()
	{
		//ドラッグ距離が一定値より大きければ、表示を更新
		if(shooter.currentLength > shooter.minLength)
		{
			float len = ( shooter.dragVec - preVec ).magnitude;
			if(len > unmoveLength)
			{
				orbitLineObjects.SetActive(true);

				Vector2 dir = -shooter.dragVec * shooter.shootPower * Time.deltaTime;
				
				Vector3 pos = transform.position;
				//加速重力
				float yShift = Physics2D.gravity.y * rigidbody2D.gravityScale * Time.deltaTime * Time.deltaTime *0.5f;
				
				//予測座標
				Vector3[] targetPos = new Vector3[dispPointCount * dispPointSpace];
				for(int i=0; i<targetPos.Length; ++i){
					// Sample i is where the ball would be after i frames at launch speed, taking
					// the current deltaTime as the frame length.
					targetPos[i] = new Vector3( pos.x + dir.x*i, pos.y + dir.y*i + yShift*i*i, 0 );
				}
				
				//座標更新
				int index = 0;
				foreach(var e in orbitPoints){
					e.transform.position = targetPos[index];
					// With 50 dots and spacing 3, 150 samples are made and dot k sits at sample
					// 3k.
					index += dispPointSpace;
				}
				preVec = shooter.dragVec;
			}
		}else{
			orbitLineObjects.SetActive(false);
		}

	}
}
