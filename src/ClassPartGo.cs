/*
 * Posts PartGo_FINISH with its own object as sender, then destroys that object.
 */
using UnityEngine;

public class ClassPartGo : MonoBehaviour {
	public static string PartGo_FINISH = "PartGo_FINISH";
	public void stopAnimate() {
		NotificationCenter.getI.postNotification (ClassPartGo.PartGo_FINISH, gameObject);
		DestroyObject (gameObject);
	}
}
