/*
 * Story part whose off-screen point is straight above the top edge of the screen.
 */
using UnityEngine;

public class ClassPartStory2 : ClassBasePartStory {

	public override Vector3 getPointOutOfScreen() {
		RectTransform rt = GetComponent<RectTransform> ();
		Rect rect = rt.rect;
		Vector2 sizeWithScale = rect.size;
		// Divides the rect height by 100. A height of 200 gives 2, so the point is the top edge
		// plus 2.4.
		float height = sizeWithScale.y / 100f;
		float place = worldScreenSize.y+height*1.2f;
		Vector3 scenePosition = transform.position;
		return new Vector3(scenePosition.x,place,transform.position.z);
	}
}
