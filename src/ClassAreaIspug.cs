/*
 * Trigger that plays EggAnimStrah at speed 1 on the first Egg entering it, then stops being live.
 */
using UnityEngine;

public class ClassAreaIspug : ClassBaseGameObject {

	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.GetComponent<Egg>() != null){
			other.gameObject.GetComponent<Egg>().playAnim(ClassEggAnimation.EggAnimStrah, 1.0f);
			isLive = false;
		}
	}
}
