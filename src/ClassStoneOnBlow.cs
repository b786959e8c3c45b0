/*
 * Stone that is pushed away from a blast point when impulses from blows are allowed. The impulse
 * is the offset from the blast scaled by 5 × mass × kForce × koefImpFromBlow, applied after three
 * physics steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClassStoneOnBlow : ClassStone
{
	public override void onBlow (Vector3 posBlow, float kForce = 1)
	{
		if (isAllowImpFromBlow) {
			Vector2 pos = transform.position;
			float impForce = 5.0f * body.mass * kForce * koefImpFromBlow;
			// The offset is not normalised, so farther stones are pushed harder: offset (2,0),
			// mass 1 and both factors 1 give an impulse of (10,0).
			impulse = new Vector2 ((pos.x - posBlow.x) * impForce, (pos.y - posBlow.y) * impForce);
			StartCoroutine (startBlow ());
		}
	}

	Vector2 impulse;

	IEnumerator startBlow()
	{
		yield return new WaitForFixedUpdate();
		yield return new WaitForFixedUpdate();
		yield return new WaitForFixedUpdate();
		body.AddForce (impulse, ForceMode2D.Impulse);
	}
}
