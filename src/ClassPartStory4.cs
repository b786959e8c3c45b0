/*
 * Story part that, instead of sliding, starts at ten times its size and fully transparent. It then
 * scales down to 1 while a coroutine fades its alpha up. createFinish snaps both scale and alpha
 * to their final values.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ClassPartStory4 : ClassBasePartStory {
	CanvasRenderer cr;
	public override void Start () {
		base.Start ();
		easeType = iTween.EaseType.easeInCubic;
		cr = GetComponent<CanvasRenderer> ();
		cr.SetAlpha (0);
	}
	public override void Awake () {
		// Sets the starting scale to 10 by 10. It does this without calling base.Awake.
		startScale = new Vector3(10,10,1);
	}
	
	public override Vector3 getPointOutOfScreen() {
		Vector3 scenePosition = transform.position;
		// Returns the current position, so this part has no off-screen offset.
		return new Vector3(scenePosition.x,transform.position.y,transform.position.z);
	}
	public override void startTween() {
		// Once the story has finished, no tween or fade is started.
		if(ClassStory.IsFinish) return;
		Hashtable hash = new Hashtable();
		hash.Add("x", 1);
		hash.Add("y", 1);
		hash.Add("time", timeGo);
		hash.Add("looptype", iTween.LoopType.none);
		hash.Add("ignoretimescale", true);
		hash.Add("easetype", easeType);
		hash.Add("oncomplete", "stopedInHome");
		iTween.ScaleTo (gameObject, hash);
		StartCoroutine ("setAlphaFrom0To1");
	}
	public override void createFinish() {
		print ("ClassPartStory4 createFinish");
		base.createFinish ();
		// The running fade is stopped, then alpha is forced to 1.
		StopCoroutine ("setAlphaFrom0To1");
		transform.localScale = new Vector3 (1, 1, 1);
		cr.SetAlpha (1);
	}
	IEnumerator setAlphaFrom0To1() {
		float curA = 0f;
		// Alpha rises by 0.007 every 0.01 s over about 143 steps. The last value set is about
		// 0.994, so createFinish is what sets alpha to exactly 1.
		while (curA <= 1) {
			cr.SetAlpha (curA);
			curA+=0.007f;
			yield return new WaitForSeconds (0.01f);
		}
	}
}
