/*
 * Indestructible stone that, when isUseImpIfContact is set, gives itself a small random impulse
 * after a contact.
 */
using UnityEngine;

public class ClassStone : ClassDestroyObjects
{
	public bool isUseImpIfContact = false;
	private bool isColliderEnter = false;

	public float impIfContact = 0.03f;

	private int pauseImp;

	//CLASS_FUNCTION base------------------------------------------------------------------------------------
	public override void Start ()
	{
		base.Start ();

		isAllowDestroyFromCollision = false;
		isAllowDestroyFromBlow = false;
		isAllowDestroyFromFire = false;
	}

	public override void OnCollisionEnter2D(Collision2D collision)
	{
		base.OnCollisionEnter2D (collision);

		isColliderEnter = true;

	}
	public override void FixedUpdate()
	{
		base.FixedUpdate ();

		if (isUseImpIfContact) 
		{
			if (isColliderEnter) 
			{
				// The counter runs only while a contact is pending. The first impulse fires on the
				// sixth physics step, with each axis random within plus or minus impIfContact, and
				// then waits for the next collision.
				if ((++pauseImp) > 5) 
				{
					pauseImp = 0;
					body.AddForce (new Vector2 (Random.Range (-impIfContact, impIfContact), Random.Range (-impIfContact, impIfContact)), ForceMode2D.Impulse);
					isColliderEnter = false;
				}
			}
		}
	}
}
