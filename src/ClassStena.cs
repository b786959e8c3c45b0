/*
 * Wall material that can't be destroyed by fire or collision and is flagged as not a real dynamic
 * body.
 */
using UnityEngine;

public class ClassStena : ClassDestroyObjects
{

	//CLASS_FUNCTION base------------------------------------------------------------------------------------
	private void Start ()
	{
		base.Start ();

		isAllowDestroyFromFire = false;
		isAllowDestroyFromCollision = false;
		isRealDynamicBody = false;
	}


}
