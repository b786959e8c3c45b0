/*
 * Story part that enters from beyond the right screen edge with easeOutQuad easing.
 */
using UnityEngine;

public class ClassPartStory3 : ClassBasePartStory {

	public override void Start () {
		base.Start ();
		// Set after base.Start, so this ease replaces whatever the base assigned.
		easeType = iTween.EaseType.easeOutQuad;
	}
	public override Vector3 getPointOutOfScreen() {
		RectTransform rt = GetComponent<RectTransform> ();
		Rect rect = rt.rect;
		Vector2 sizeWithScale = rect.size;
		float wid = sizeWithScale.x / 100f;
		// A width of 300 gives 3, so the point sits 3.6 units past the right edge, at the current
		// y and z.
		float place = worldScreenSize.x+wid*1.2f;
		return new Vector3(place,transform.position.y,transform.position.z);
	}
}
