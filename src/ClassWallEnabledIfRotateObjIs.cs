/*
 * Turns the collider on only while the watched object's rotation is small. The test uses the z
 * component of its quaternion, not degrees.
 */
using UnityEngine;

public class ClassWallEnabledIfRotateObjIs : ClassStaticObjects {
	public GameObject loolObj;
	public Collider2D colider;
    public float maxRotateEnabledTrue;

	override public void FixedUpdate() {
		base.FixedUpdate();
		if (loolObj == null)
			return;
		// For a pure z rotation this value is sin(angle/2); for example 30 degrees gives about
		// 0.26, checked against maxRotateEnabledTrue.
		if (Mathf.Abs(loolObj.transform.rotation.z) < maxRotateEnabledTrue)
			colider.enabled = true;
		else
			colider.enabled = false;
    }
}
