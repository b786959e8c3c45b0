/*
 * Glass shard: on start it pushes itself with a force of 3.5 to 6 and spin 0.2, and each fixed
 * step it destroys its parent once that parent reports no children.
 */
using UnityEngine;

public class ClassOskolokStekl : ClassOskolok
{
		public override void Start ()
		{
				base.Start ();
				addImpuls (6f, 3.5f, 0.2f);

		}
			
		public override void FixedUpdate()
		{	
				
				
				if (transform.parent.childCount == 0) {
						if(transform.parent != null){
								GameObject.DestroyObject(transform.parent.gameObject);
						}
				}
		}
}
