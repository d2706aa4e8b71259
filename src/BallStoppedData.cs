/*
 * Bundles a 2D point, a normal and a tag string, all set together by the constructor.
 */
using UnityEngine;
public class BallStoppedData{
	public Vector2 point;
	public Vector2 normal;
	public string tag;
	public BallStoppedData(Vector2 p,Vector2 n,string t){
		point = p;
		normal = n;
		tag = t;
	}
}
