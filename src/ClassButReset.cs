/*
 * Pauses or resumes the Animator by setting its speed to 0 or 1.
 */
using UnityEngine;

public class ClassButReset : MonoBehaviour {

	void Start(){
	}

	public void playAnimate(){
		GetComponent<Animator>().speed = 1;
	}

	public void stopAnimate(){
		GetComponent<Animator>().speed = 0;
	}
}
