using UnityEngine;

/// <summary>
/// Drives the object's Animator: speed 1 plays it, speed 0 holds the current frame.
/// </summary>
public class ClassBaseAnimation : ClassBaseObject {

	[HideInInspector]
	public Animator anim;

	/// <summary>
	/// Frames of one state's clip; gotoAndStop counts them from 1.
	/// </summary>
	public int countFrames = 40;

	public virtual void Awake () {
		anim = GetComponent<Animator> ();
	}

	public virtual void playAnimate () {
		anim.speed = 1;
	}

	public virtual void stopAnimate () {
		anim.speed = 0;
	}

	public void gotoAndStop (string nameAnim, int numFrame) {
		anim.Play (nameAnim, 0, (numFrame - 1) / (float)countFrames);
		stopAnimate ();
	}
}
