/*
 * Trigger area that, once objectInArea enters it, calls setCrackFromCollision(null, 0) on
 * objectDestroy's ClassDestroyObjects and stops being live; if either target is unassigned, the
 * first entry of anything just retires the area.
 */
using UnityEngine;

public class ClassAreCrackObjIfOtherObjInMe : ClassBaseGameObject {

	public GameObject objectInArea, objectDestroy;

	void OnTriggerEnter2D(Collider2D other){
		if(objectDestroy == null){
			isLive = false;
			return;
		}

		if(objectInArea == null){
			isLive = false;
			return;
		}

		if(other.gameObject == objectInArea){
			if(objectDestroy.GetComponent<ClassDestroyObjects>() != null){
				objectDestroy.GetComponent<ClassDestroyObjects>().setCrackFromCollision(null, 0);
			}

			isLive = false;
		}
	}
}
