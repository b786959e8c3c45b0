using UnityEngine;

public class ClassOblMenu : MonoBehaviour {

	float startPosX;
	Transform trans;

	
	// Use this for initialization
	void Start () {
		trans = GetComponent<Transform> ();
		startPosX = trans.position.x;
	}

	// Update is called once per frame
	void Update () {
		// Moves the strip left by 0.005 units per frame, so its speed depends on frame rate.
		transform.position = new Vector3(trans.position.x - 0.005f, trans.position.y, trans.position.z);
		
		// Once the strip reaches -9.33 it jumps back to where it started, giving an endless loop.
		if (trans.position.x <= -9.33f) {
				trans.position = new Vector3 (startPosX, trans.position.y, trans.position.z);
		}
	}
}
