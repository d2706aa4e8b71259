/*
 * Stub ISceneManager scene that logs when it becomes top, pauses the editor on the Android back
 * key, and shows no ads.
 */
using UnityEngine;

//これは新シーンのテンプレート/スタブです。
//新シーンのテンプレートとして使用することができます。
//挙動はAndroidのバックキーを押すとエディタを一時停止するだけです。
public class DummyScene : MonoBehaviour, ISceneManager {
	public void sceneIsTop(bool istop){
		Debug.Log ("DummyScene sceneIsTop("+istop+")");
	}
	public void androidBackKeyPushed(){
		Debug.Log ("DummyScene androidBackKeyPushed");
		Debug.Break ();
	}
	public void showADs(){
		//処理なし
	}
}
