/*
 * Material that turns off destruction from collisions, blows and fire after base start setup.
 */
using UnityEngine;

public class ClassMetal : ClassDestroyObjects
{

	//CLASS_FUNCTION init_self------------------------------------------------------------------------------------
	private void Start ()
	{
		base.Start ();

		isAllowDestroyFromCollision = false;
		isAllowDestroyFromBlow = false;
		isAllowDestroyFromFire = false;
	}


}
