/*
 * While objToStatic stays inside this trigger, its Rigidbody2D, if it has one, is switched to
 * Static and the area stops being live.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassAreaMakeObjStatic : ClassBaseGameObject {

	public GameObject objToStatic;
	void OnTriggerStay2D(Collider2D other){
		if(other.gameObject == this.objToStatic){
			Rigidbody2D oRB = objToStatic.GetComponent<Rigidbody2D>();
			if(oRB != null){
				oRB.bodyType = RigidbodyType2D.Static;
			}

			isLive = false;
		}
	}

}
