/*
 * On any collision, wakes the assigned Rigidbody2D so a sleeping body reacts again, and logs the
 * colliding object.
 */
using UnityEngine;

public class ClassWakeUpFromBee : MonoBehaviour {

	public Rigidbody2D body;

	// Use this for initialization
	void Start () {
	
	}

	public virtual void OnCollisionEnter2D(Collision2D collision)
	{
		print("ClassWakeUpFromBee " + collision.gameObject);
		body.WakeUp();
	}

}
