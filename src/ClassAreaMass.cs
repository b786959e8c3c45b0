/*
 * Multiplies this object's collider density by k_ToDetsity while an object tagged tagObjectTrigger
 * overlaps it, and restores the saved density once no such overlap is reported. OnTriggerStay2D
 * raises a flag that FixedUpdate reads and clears every physics step.
 */
using UnityEngine;

public class ClassAreaMass : MonoBehaviour {

	private bool isInTrigger;
	private bool isChangeMass;
	public float k_ToDetsity = 1;
	private float oldDensity = 0;
	private bool isReturnMass = true;

	public string tagObjectTrigger;

	void FixedUpdate () {
		if(isInTrigger){
			if(!isChangeMass){
				oldDensity = GetComponent<Collider2D>().density;
				GetComponent<Collider2D>().density *= k_ToDetsity;
				isChangeMass = true;
				isReturnMass = false;
				print("изменяем массу");
			}
		}else{
			if(!isReturnMass){
				GetComponent<Collider2D>().density = oldDensity;
				isReturnMass = true;
				isChangeMass = false;
				print("возвращаем массу");
			}
		}

		// Cleared every step, so the flag stays true only while OnTriggerStay2D keeps reporting a
		// matching overlap.
		isInTrigger = false;
	}

	void OnTriggerStay2D(Collider2D other){
		if(other.gameObject.tag == tagObjectTrigger){
			isInTrigger = true;
		}
	}
}
