/*
 * Shakes the ground after createSeisma: each FixedUpdate moves its body by stepPos/curScale up or
 * down and redraws the outline. curScale drops by 6 after each full swing until it is below 30,
 * then climbs by 6; once it is above 130, cancelSeismaDisaster restores the start position and
 * posts SEISMA_OVER.
 */
using UnityEngine;

public class ClassGroundSeisma : ClassGroundTectonicUpDown  {
	
	public static string SEISMA_OVER = "SEISMA_OVER";
	private bool isStartSeisma;

	private float maxPik;
	private float curPic;
	private float stepPos;
	private int coursSwing;

	private int coursScale;
	private int startScale;	// для вычисления в FixedUpdate
	private int minScale;	// для вычисления в FixedUpdate
	private int curScale;	// для вычисления в FixedUpdate

	private Vector3 startPos;

	public virtual void cancelSeismaDisaster() {
		transform.position = startPos;
		isStartSeisma = false;
		transform.position = startPos;
		NotificationCenter.getI.postNotification (SEISMA_OVER, gameObject);	// послать
	}

	public void createSeisma() {
		startPos = transform.position;

		isStartSeisma = true;

		maxPik = 1f;
		curPic = 0;
		stepPos = 0.5f;
		coursSwing = 1;	// в какую сторону качает при сейсме

		coursScale = -6;	// при следующем падении

		startScale = 130;
		minScale = 30;
		curScale = startScale;

	}



	public override void FixedUpdate() {
		base.FixedUpdate();
		if (isStartSeisma) {
			makeSwing ();
			updateLine();
		}
	}

	private void makeSwing() {
		float step = stepPos * coursSwing;
		Vector3 target = new Vector3(transform.position.x, transform.position.y + (step / curScale), 0f);
		body.MovePosition (target);
		curPic += step;

		// curPic runs between −1 and 1 in steps of 0.5, so a half swing takes 4 ticks and moves
		// 2/curScale units (about 0.015 at 130, 0.07 at 28); curScale goes 130, 124 … 28, then 34
		// … 136, which ends the shake.
		if (Mathf.Abs(curPic) >= Mathf.Abs (maxPik)) {
			if (coursSwing == 1) {
				coursSwing = -1;
			}
			else {
				coursSwing = 1;
				curScale += coursScale;
			}
		}

		if (curScale < minScale && coursScale < 0) {
			coursScale = -coursScale;
		}
		else if (curScale > startScale) {
			cancelSeismaDisaster();
		}
	}

	public override void destroy () {
		base.destroy ();
	}
}
