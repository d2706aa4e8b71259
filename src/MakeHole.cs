/*
 * Spawns a hole prefab on the nearest ground-like surface directly below a point, rotated to match
 * that surface's slope. It returns null if the prefab is unset, nothing suitable is hit, or the
 * nearest such surface is Water.
 */
using UnityEngine;

public class MakeHole : MonoBehaviour {

	public GameObject holePrefab;

	public GameObject makeNew( Vector3 position ){

		if( holePrefab == null ){
			Debug.LogError("MakeHole makeNew Error: holePrefab not set");
			return null;
		}

		//지면으로 부터 적당한 위치를 찾는다.
		Vector2 findPosition = Vector2.zero;
		Vector2 findNormal = Vector2.zero;
		//땅에서 Z 위치를 잡는다.
		if( checkGround( position, ref findPosition, ref findNormal ) ){
			//normal 에서 각도를 구할 수 있다.
			float angle =  Vector2.Angle( Vector2.up, findNormal );
			// Vector2.Angle is unsigned (0 to 180), so the side is taken from the normal. For
			// example, a normal of (0.5, 0.866) gives 30, which becomes -30 so the hole tilts with
			// the slope.
			if( findNormal.x > 0 ){
				angle = -angle;
			}

			return Instantiate( holePrefab, findPosition, Quaternion.Euler(new Vector3(0,0,angle)) ) as GameObject;
		}
		return null;
	}

	bool checkGround( Vector2 position, ref Vector2 findPosition, ref Vector2 findNormal  ){
		// The ray starts 0.1 units above the point, so a surface lying right at the point is still
		// crossed.
		position.y += 0.1f;
		//수직하게 내려가며 땅을 찾는다.
		RaycastHit2D[] hits = Physics2D.RaycastAll( position, new Vector2(0f,-100f) );
		
		int targetHit = -1;
		float shortInstance = float.MaxValue;
		// A hit's fraction is its distance along the 100-unit ray, so the smallest fraction among
		// the tagged hits is the highest surface.
		for( int i=0; i<hits.Length; ++i ){
			string tag = hits[i].collider.gameObject.tag;
			if( tag == "Ground" || tag == "Water" || tag == "Sand" || tag == "Green" ){
				//찾았다.
				if( shortInstance > hits[i].fraction ){
					//위에서 부터 제일 가까운것을 찾는다.
					targetHit = i;
					shortInstance = hits[i].fraction;
				}
			}
		}
		
		if( targetHit == -1 ){
			Debug.Log("MakeHole checkGround() failed ( raycast hit none grounds )");
			return false;
		}
		
		// Water takes part in the nearest search, so water lying above ground blocks the hole
		// instead of letting it drop onto the ground below.
		if( hits[targetHit].collider.gameObject.tag == "Water" ){
			//물에 구멍을 뚤 수는 없다.
			Debug.Log("MakeHole checkGround() failed ( raycast hit on Water )");
			return false;
		}
		
		findPosition = hits[targetHit].point;
		findNormal = hits[targetHit].normal;
		return true;
	}		
}
