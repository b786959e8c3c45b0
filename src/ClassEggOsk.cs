/*
 * Shard subclass that calls addImpuls(5, 3, 0.2f) right after base start setup.
 */
using UnityEngine;

public class ClassEggOsk : ClassOskolok 
{	
	public override void Start()
	{
		base.Start();

		this.addImpuls( 5, 3, 0.2f);
	}


}
