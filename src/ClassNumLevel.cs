/*
 * Shows the level-number object only when the level number is above 1, then moves it up and
 * destroys it. It does this either after a 150-fixed-step wait or as soon as DISASTER_SELECTED is
 * posted, whichever comes first. Both paths go through startAlpha0, which unsubscribes and stops
 * the wait, so the move starts once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ClassNumLevel:MonoBehaviour {

	void Start () {
		if(ClassLevelController.NumLevel>1) {
			StartCoroutine("waitBeforHideNumLevel");
			NotificationCenter.getI.addCallback(ClassBaseIconDisaster.DISASTER_SELECTED, startAlpha0);
		} else {
			gameObject.SetActive(false);
		}
	}
	IEnumerator waitBeforHideNumLevel() {
		// The wait counts 150 fixed-update ticks, so its length in seconds depends on the fixed
		// timestep.
		for(int i=0;i<150;i++) {
			yield return new WaitForFixedUpdate();
		}
		startAlpha0();
	}
	public void startAlpha0(UnityEngine.Object sender=null) {
		NotificationCenter.getI.removeCallback(ClassBaseIconDisaster.DISASTER_SELECTED, startAlpha0);
		StopCoroutine("waitBeforHideNumLevel");
		Hashtable hash = new Hashtable();
		// Scales the current y by 1.33, so y = 3 moves to about 3.99, while y = 0 or below does
		// not move up.
		hash.Add("position", new Vector3(transform.position.x, transform.position.y*1.33f, transform.position.z));
		hash.Add("time", 2f);
		hash.Add("looptype", iTween.LoopType.none);
		// The move ignores time scale, so it still runs when Time.timeScale is 0.
		hash.Add("ignoretimescale", true);
		hash.Add("oncomplete", "stopedInCenter");
		iTween.MoveTo (gameObject, hash);
	}
	void stopedInCenter() {
		DestroyObject (gameObject);
	}
	void Update () {
	}
	void OnDestroy() {
		// Unsubscribes on destroy too, since the badge can be destroyed before startAlpha0 has
		// run.
		NotificationCenter.getI.removeCallback(ClassBaseIconDisaster.DISASTER_SELECTED, startAlpha0);
		StopCoroutine("waitBeforHideNumLevel");
	}
}
