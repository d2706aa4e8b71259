/*
 * Finds what the ball is resting on. It disables and re-enables the collider, then waits one frame
 * while OnCollisionEnter2D collects hits. The contact with the most upward normal is passed to the
 * callback, or null is passed if nothing was hit.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class BallGroundChecker : MonoBehaviour {

	System.Action<BallStoppedData> stopCheckCallback;
	private List<Collision2D> hitList = new List<Collision2D>();

	public void groundCheck(System.Action<BallStoppedData> callback) {
		stopCheckCallback = callback;
		this.StartCoroutine(_groundCheck());
	}

	private IEnumerator _groundCheck()
	{
		// Earlier hits are cleared so that only the hits from this check are considered.
		hitList.Clear();

		var col = gameObject.GetComponent<CircleCollider2D>();
		col.enabled = false;
		col.enabled = true;

		yield return 0;

		if (gameObject == null) {
			yield break;
		}

		if(hitList.Count == 0) {
			stopCheckCallback.Invoke(null);
			yield break;
		}

		float normalY = 0.0f;
		BallStoppedData data = null;
		foreach(var hit in hitList) {
			var contact = hit.contacts[0];
			// Only normals with y above 0 can be chosen, so the result can still be null even when
			// there were hits.
			if(normalY < contact.normal.y) {
				normalY = contact.normal.y;
				data = new BallStoppedData(contact.point, contact.normal, hit.gameObject.tag);
			}
		}

		stopCheckCallback.Invoke(data);
	}

	private void OnCollisionEnter2D(Collision2D col)
	{
		hitList.Add(col);
	}
}
