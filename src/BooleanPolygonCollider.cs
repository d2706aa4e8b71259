/*
 * Merges a second polygon collider's outline into the first when their edges cross at exactly two
 * points. Start offsets both point lists by their object's position, finds crossings with
 * containIntersectionPoint, inserts the two crossing points into the source outline, drops the
 * source vertices on one side of them, splices in destination vertices, and writes the result back
 * to the source collider in its local space; the destination collider is only read.
 */
using UnityEngine;
using System.Collections.Generic;

public class BooleanPolygonCollider : MonoBehaviour {
	[SerializeField]
	private GameObject
		srcPolygonObject;
	[SerializeField]
	private GameObject
		dstPolygonObject;
	
	private PolygonCollider2D
		srcPoly;
	private PolygonCollider2D
		dstPoly;
	
	private List<Vector2>
		srcPoints;
	private List<Vector2>
		dstPoints;
	private Vector2
		srcPos;
	private Vector2
		dstPos;

	void Start() {
		srcPoly = srcPolygonObject.GetComponent<PolygonCollider2D>();
		dstPoly = dstPolygonObject.GetComponent<PolygonCollider2D>();

		srcPoints = new List<Vector2>();
		srcPos = srcPolygonObject.gameObject.transform.position;
		foreach (Vector2 pos in srcPoly.points) {
			srcPoints.Add(pos + srcPos);
		}

		dstPoints = new List<Vector2>();
		dstPos = dstPolygonObject.gameObject.transform.position;
		foreach (Vector2 pos in dstPoly.points) {
			dstPoints.Add(pos + dstPos);
		}

		// 交差している辺の index を見つける
		var pointIndexes = new List<int>();
		var intersectPoints = new List<Vector2>();
		var dstPointIndexes = new List<int>();
		// Edge i runs from point i to point i+1, wrapping to point 0 at the end; i+1 and j+1 are
		// the indexes where a crossing on that edge would be inserted.
		for (int i = 0; i < srcPoints.Count; i++) {
			var point1_a = srcPoints[i];
			var point1_b = srcPoints[(i+1)%srcPoints.Count];
			for (int j = 0; j < dstPoints.Count; j++) {
				var point2_a = dstPoints[j];
				var point2_b = dstPoints[(j+1)%dstPoints.Count];
				var intersectionPoint = Vector2.zero;
				if (this.containIntersectionPoint(point1_a, point1_b, point2_a, point2_b, ref intersectionPoint)) {
					pointIndexes.Add(i+1);
					intersectPoints.Add(intersectionPoint);
					dstPointIndexes.Add(j+1);
				}
			}
		}

		// 頂点が2つ交差していたら結合結果のポイントを作る。
		// もし2以上交差するようであればエラー
		if (pointIndexes.Count != 2) {
			// Any other count, including zero, leaves the collider unchanged.
			Debug.LogError("hole polygon boolean failed " + intersectPoints.Count);
			return;
		}

		// 交差しているポイントを定義に入れる
		if (pointIndexes[0] != pointIndexes[1]) {
			// With crossings on different edges the first insertion shifts later points right, so
			// the second index moves too, e.g. [1, 3] becomes [1, 4].
			pointIndexes[1]++;
		}
		var index1 = pointIndexes[0];
		var intersection1 = intersectPoints[0];
		srcPoints.Insert(index1, intersection1);

		var index2 = pointIndexes[1];
		var intersection2 = intersectPoints[1];
		srcPoints.Insert(index2, intersection2);

		// 削除する頂点を探す (交差頂点ではなく実際の頂点)
		var removeFlag = new List<bool>();
		for (int i = 0; i < srcPoints.Count; i++) {
			removeFlag.Add(false);
		}
		var deleteStart = pointIndexes[0];
		// Points outside the pair are deleted only when the forward gap is strictly larger than
		// the wrap-around gap; e.g. six points, start 1, end 4: 3 against 3, so indices 2 and 3
		// are removed.
		var deleteEnd = pointIndexes[1];

		// 2つの頂点のどちらと交差しているか
		bool bothSideDelete = deleteEnd - deleteStart > srcPoints.Count - deleteEnd + deleteStart;

		// 削除する index を取る
		for( int deleteIndex = 0; deleteIndex < srcPoints.Count; deleteIndex++) {
			if (!bothSideDelete) {
				// 始点と終点の間を削除する場合
				if (deleteStart < deleteIndex && deleteIndex < deleteEnd) {
					removeFlag[deleteIndex] = true;
				}
			} else {
				// 始点と終点の外側を削除する場合
				if( deleteStart > deleteIndex || deleteIndex > deleteEnd) {
					removeFlag[deleteIndex] = true;
				}
			}
		}

		// 削除していく
		var removeCount = 0;
		var removeSize = srcPoints.Count;
		for (int removeIndex = 0; removeIndex < removeSize; removeIndex++) {
			if (!removeFlag[removeIndex]) { continue; }
			// Earlier removals shift the remaining points left, hence the subtraction.
			srcPoints.RemoveAt(removeIndex - removeCount);
			removeCount++;
		}

		// intersection の index を探す
		for (int i = 0; i < srcPoints.Count; i++) {
			if (srcPoints[i] == intersectPoints[0]) {
				index1 = i;
			} else if (srcPoints[i] == intersectPoints[1]) {
				index2 = i;
			}
		}
		Debug.Log(index1 + "->" + index2);

		// 結合していく
		var cutIndex1 = dstPointIndexes[0];
		var cutIndex2 = dstPointIndexes[1];
		Debug.Log(cutIndex1 + "=>" + cutIndex2);
		if (!bothSideDelete) {
			if(cutIndex1 < cutIndex2) {
				Debug.Log("no reverse, c < d ");
				// removeCount is reused as a fixed offset; each point is inserted at the same
				// spot, so they end up in reverse index order.
				removeCount = 1;
				for (int addIndex = 0; addIndex < dstPoints.Count; addIndex++) {
					if (addIndex < cutIndex1 || addIndex > cutIndex2) {
						srcPoints.Insert(index1 + removeCount, dstPoints[addIndex]);
					}
				}
			} else if (cutIndex1 > cutIndex2) {
				Debug.Log("no reverse, c > d ");
				var addCount = cutIndex1 - cutIndex2;
				for (int addIndex = 0; addIndex < addCount; addIndex++) {
					srcPoints.Insert(index1 + 1, dstPoints[cutIndex2 + addIndex]);
				}
			}
		} else {
			if (cutIndex1 < cutIndex2) {
				Debug.Log("reverse, c > d ");
				for (int addIndex = 0; addIndex < dstPoints.Count; addIndex++) {
					if (addIndex > cutIndex1 && addIndex <= cutIndex2) {
						srcPoints.Insert(index1, dstPoints[addIndex]);
					}
				}
			} else if (cutIndex1 > cutIndex2) {
				// This case only logs.
				Debug.Log("reverse, c < d ");
			}
		}
		for (int i = 0; i < srcPoints.Count; i++) {
			srcPoints[i] = srcPoints[i] - srcPos;
		}
		srcPoly.points = srcPoints.ToArray();
	}

	/// <summary>
	/// Solves for t1 along A and t2 along B with the cross product of their directions as
	/// denominator; zero means parallel. Both must lie in [0, 1], so touching endpoints count. E.g.
	/// A (0,0)-(2,0), B (1,-1)-(1,1): denominator 4, t1 = t2 = 0.5, point (1,0).
	/// </summary>
	private bool containIntersectionPoint (Vector2 pointA1, Vector2 pointA2, Vector2 pointB1, Vector2 pointB2, ref Vector2 intersectPoint) {
		double denominator = (pointA2.x - pointA1.x) * (pointB2.y - pointB1.y) - (pointA2.y - pointA1.y) * (pointB2.x - pointB1.x);
		if (denominator == 0) {
			// 平行だった場合
			return false;
		}
		Vector2 interval = pointB1 - pointA1;
		float t1 = ((pointB2.y - pointB1.y) * interval.x - (pointB2.x - pointB1.x) * interval.y) / (float)denominator;
		float t2 = ((pointA2.y - pointA1.y) * interval.x - (pointA2.x - pointA1.x) * interval.y) / (float)denominator;
		if (t2 < 0 || t2 > 1 || t1 < 0 || t1 > 1) {
			// 交差していない場合 0～1以外の場合は交差している外にある
			return false;
		}

		Vector2 intersectionInterval = pointA2 - pointA1;
		intersectPoint = pointA1 + new Vector2(intersectionInterval.x * t1, intersectionInterval.y * t1);
		return true;
	}


}
