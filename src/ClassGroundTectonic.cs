/*
 * A ground piece that slides horizontally toward a target during the tectonic disaster.
 * createTectonic sets the target and direction. FixedUpdate then moves the body 0.015 per step,
 * and Update redraws the line each frame. The move ends when the piece snaps to the target or
 * touches another ground piece or objStopTectonic. Ending resets the background position, posts
 * TECTONIC_OVER and redraws the line now and again one physics step later.
 */
using UnityEngine;
using System.Collections;

public class ClassGroundTectonic : ClassGroundBase {
	public static string TECTONIC_OVER = "TECTONIC_OVER";

	private bool isStartTectonic;

	private int timeWork;

	private float endPosX;
	public int coursMove = 1;

	public Vector3 startPosFon;
	public float maxPik2;
	public float curPic2;
	public float stepPos2;
	public int coursSwing2;

	private float stepMove2 = 0.015f;

	public GameObject objStopTectonic;

	/// <summary>
	/// The sign of coursMove follows which side of the piece the target lies on. The target is then
	/// pulled back 0.05 toward the start. For example, from x 0 to 2 the stop point is 1.95, which
	/// takes about 130 steps at 0.015.
	/// </summary>
	public void createTectonic(Vector2 endPos){

		isStartTectonic = true;

		endPosX = endPos.x;
		coursMove = 1;
		if (endPosX < transform.position.x) {
			coursMove = -1;
		}
		endPosX -= 0.05f * coursMove;

		// These swing fields are only stored here and read elsewhere.
		startPosFon = ClassPicFon.PicFon.transform.position;
		maxPik2 = 0.02f;
		curPic2 = 0f;
		stepPos2 = 0.02f;
		coursSwing2 = 1;
	}


	public virtual void OnTriggerEnter2D(Collider2D other){

		if (isStartTectonic){
			// Touching any other ground piece stops the slide, as does the designated stop object.
			if (other.gameObject.GetComponent<ClassGroundBase> () != null) {
				cancelTectonicDisaster ();
			}
			if (objStopTectonic != null) {
				if (other.gameObject == objStopTectonic) {
					cancelTectonicDisaster ();
				}
			}
		} 
	}


	public virtual void cancelTectonicDisaster(){
		isStartTectonic = false;
		// Puts the background back at the origin.
		ClassPicFon.PicFon.transform.position = Vector3.zero;

		updateLine ();

		NotificationCenter.getI.postNotification (TECTONIC_OVER, this.gameObject);

		// MovePosition takes effect on the next physics step, so the line is redrawn again after
		// that step to match the final position.
		StartCoroutine (waitUpdateLine ());

	}

	private IEnumerator waitUpdateLine(){
		yield return new WaitForFixedUpdate ();   
		updateLine ();

	}

	public override void Update () {
		base.Update ();

		if (isStartTectonic) {
			updateLine ();
		}
	}

	public override void FixedUpdate(){
		base.FixedUpdate ();
		if (isStartTectonic) {
			makeTectonic ();
		}

	}

	private void makeTectonic(){

		float dx = stepMove2 * coursMove;

		Vector2 newPos =  new Vector3 (transform.position.x + dx, transform.position.y);


		// Snaps when the next step would land within one step of the target. For example, at x
		// 1.94 with a target of 1.95 the next position is 1.955, which is 0.005 away, so the piece
		// snaps to 1.95 and the slide ends.
		if (Mathf.Abs (newPos.x - endPosX) <= stepMove2) {
			body.MovePosition (new Vector3 (endPosX, transform.position.y));
			cancelTectonicDisaster ();
		} else {
			body.MovePosition ( newPos);
		}

	}



}
