/*
 * Static object whose removeFirstIfOutOfScreen override does nothing, so that call never removes a
 * rock.
 */
using UnityEngine;

public class ClassRock : ClassStaticObjects
{
			
	public override void Start ()
	{
      base.Start();
    }

	
		public override void removeFirstIfOutOfScreen(){
			
		}
		
	
}
