/*
 * Object whose crack and destroy thresholds are set to 99999 and which takes no blow impulse. When
 * it shatters, it spawns the fire prefab on top of its box collider, at either its current spot or
 * its start spot. startBlowAndDesroy always passes kForce 0 to the base.
 */
using UnityEngine;

public class ClassMaslo : ClassDestroyObjects
{

	public GameObject fire;
	public bool isFireStateInStartPos = false;

	private Vector3 startPos;

	//CLASS_FUNCTION base------------------------------------------------------------------------------------
	public override void Start ()
	{
		base.Start ();

		createOwnPhysicParam (99999, 99999);

		// Replaces the default of 100 set in ClassStaticObjects.
		timeInFire2 = 200;
		isAllowImpFromBlow = false;

		// Recorded once, so fire can appear at the original spot when isFireStateInStartPos is
		// set, even after the object has moved.
		startPos = this.transform.position;
	}

	//CLASS_FUNCTION extended------------------------------------------------------------------------------------
	public override void createOskoloks()
	{
		base.createOskoloks ();

		GameObject newFire = Instantiate (fire, transform.position, Quaternion.identity);

		BoxCollider2D coll = GetComponent<BoxCollider2D>();

		float posY;
		float posX;

		posX = this.transform.position.x;

		if (isFireStateInStartPos == false) 
		{
			// Puts the fire half the collider height above the center: y 2 with size.y 1 gives
			// 2.5. z is forced to 0, and a BoxCollider2D must be present.
			posY = this.transform.position.y + coll.size.y / 2;

			newFire.transform.position = new Vector3(posX, posY, 0);
		} 
		else 
		{
			posY = startPos.y + coll.size.y / 2;
			newFire.transform.position = new Vector3(startPos.x, posY, 0);
		}
	}

	public override void startBlowAndDesroy(float kForce = 1.0f)
	{
		base.startBlowAndDesroy(0);
	}
	public override void destroy()
	{
		base.destroy();
	}

}
