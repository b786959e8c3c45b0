/*
 * Story button that drops in from above with a bounce. It raises the static IsButtonStartMove flag
 * when its tween begins. createFinish starts the tween instead of snapping into place. After
 * arrival, it punches up and down in a loop.
 */
using UnityEngine;

public class ClassPartStoryButton : ClassBasePartStory {
	public static bool IsButtonStartMove = false;
	private float selfHeight;
	public override void Start () {
		base.Start ();
		// Resets the static flag on every Start, so a value left by an earlier scene does not
		// carry over.
		IsButtonStartMove = false;
		easeType = iTween.EaseType.easeOutBounce;
		// When the IsStoryWas preference is 1, pauseStart is set to 1.
		if(PlayerPrefs.GetInt(ClassIconLevel.IsStoryWas)==1) {
			pauseStart = 1;
		}
	}
	public override void startTween() {
		base.startTween ();
		IsButtonStartMove = true;
	}
	public override void createFinish() {
		startTween ();
	}
	public override Vector3 getPointOutOfScreen() {
		RectTransform rt = GetComponent<RectTransform> ();
		Rect rect = rt.rect;
		Vector2 sizeWithScale = rect.size;
		// Stored in selfHeight as well as used here. A height of 150 gives 1.5, placing the button
		// 1.8 above the top edge.
		selfHeight = sizeWithScale.y / 100f;
		float place = worldScreenSize.y+selfHeight*1.2f;
		Vector3 scenePosition = transform.position;
		return new Vector3(scenePosition.x,place,transform.position.z);
	}
	public override void stopedInHome() {
		base.stopedInHome ();
		// The punch's oncomplete calls stopedInHome again. This repeats a 4 s delay plus a 1.5 s
		// punch, roughly every 5.5 s.
		iTween.PunchPosition(gameObject, iTween.Hash("y", 1, "time", 1.5f, "oncomplete", "stopedInHome", "delay", 4));
	}
}
