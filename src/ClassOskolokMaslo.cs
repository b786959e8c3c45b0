/*
 * Shard that adds nothing to the base shard behaviour and applies no impulse on start.
 */
using UnityEngine;

public class ClassOskolokMaslo : ClassOskolok
{
		public override void Start ()
		{
			base.Start ();
	

		}
		
}
