/*
 * Finger hint for the fireball tutorial. When the finger animation signals a move, it records its
 * position and walks through arrPointsMove at speedMove per physics step, then resumes the
 * animation. Selecting or unselecting the icon puts it back at the recorded position, and
 * unselecting also hides it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class ClassStartFireball : ClassFingerStart {
	public Vector2[] arrPointsMove;
	public ClassAnimFingerStartFireball animFingerStartFireball;
	public float speedMove = 0.05f;

	/// <summary>
	/// Vector2.zero means no position has been recorded yet, so an object that really starts at the
	/// origin is never reset.
	/// </summary>
	Vector2 startPosition = Vector2.zero;

	public override void iconUnselected(object sender)
	{
		if (!startPosition.Equals (Vector2.zero)) {
			transform.position = startPosition;
		}
		gameObject.SetActive (false);
	}

	public override void iconSelected (object sender)
	{
		base.iconSelected (sender);
		if (!startPosition.Equals (Vector2.zero)) {
			transform.position = startPosition;
		}
		animFingerStartFireball.continueAnim ();
	}

	public void animFingerStartMove()
	{
		startPosition = transform.position;
		StartCoroutine (actionMoveToPoints ());
	}

	IEnumerator actionMoveToPoints()
	{
		float distance = float.MaxValue;
		foreach(Vector2 item in arrPointsMove)
		{
			// Steps until within one step's length of the point: with speed 0.05, a point 0.12
			// away takes two moves (to 0.07, then 0.02) and the walk ends 0.02 short.
			while (distance > speedMove) {
				transform.position = Vector2.MoveTowards (transform.position, item, speedMove);
				distance = Vector2.Distance (transform.position, item);
				yield return new WaitForFixedUpdate();
			}
			// Reset so the loop for the next point runs at least once.
			distance = float.MaxValue;
		}
		animFingerStartFireball.continueAnim ();
	}

	public void animFingerUp()
	{
	}
		
	public void animFingerEnded()
	{
		transform.position = this.startPosition;
	}
}
