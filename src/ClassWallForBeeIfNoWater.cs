/*
 * Turns the bee wall's collider off whenever the board's rotation quaternion has a positive z
 * component. It is on at start and otherwise.
 */
using UnityEngine;

public class ClassWallForBeeIfNoWater : MonoBehaviour {

	public BoxCollider2D coll;
	public GameObject doska;

	// Use this for initialization
	void Start () {
		coll.enabled = true;
	}

	void FixedUpdate () {
		if (doska.transform.rotation.z > 0)
			coll.enabled = false;
		else
			coll.enabled = true;
	}
}
