/*
 * Sets isLive to false while objInTrigger stays inside this object's 2D trigger.
 */
using UnityEngine;

public class ClassRemoveColliderIf : ClassBaseGameObject {
	public GameObject objInTrigger;
	void OnTriggerStay2D(Collider2D other) {
		if(other.gameObject==objInTrigger) {
			isLive = false;
		}
	}
}
