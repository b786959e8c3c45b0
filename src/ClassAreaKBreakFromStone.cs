/*
 * Trigger that copies kBreakFromStone onto the kBreakStone of each Egg entering it; it stays live,
 * so every entry applies the value again.
 */
using UnityEngine;

public class ClassAreaKBreakFromStone : ClassBaseGameObject {

	public float kBreakFromStone = 0;

	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.GetComponent<Egg>() != null){
			other.gameObject.GetComponent<Egg>().kBreakStone = kBreakFromStone;
		}
	}
}
