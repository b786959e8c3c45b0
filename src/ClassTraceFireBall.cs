/*
 * Keeps a static list of every live trace so DestroyAll can remove them together, for example all
 * at once. Start adds each instance, and OnDestroy removes it.
 */
using UnityEngine;
using System.Collections;

public class ClassTraceFireBall : MonoBehaviour {

	static private ArrayList arrTraceFireBall = new ArrayList();
	// Use this for initialization
	void Start () {
		arrTraceFireBall.Add(this);
	}


	static public void DestroyAll() {
		// Unity defers Destroy to the end of the frame, so OnDestroy does not change the list
		// during this loop.
		foreach(ClassTraceFireBall traceFireBall in arrTraceFireBall) 
				Destroy(traceFireBall.gameObject);
	}

	public void stopAnim() {
		Destroy(gameObject);
	}

	void OnDestroy () {
	
		arrTraceFireBall.Remove(this);
	}
}
