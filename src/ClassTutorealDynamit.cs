/*
 * Tutorial hint that forces itself visible on start and after its wait. Its empty override ignores
 * icon unselection.
 */
using UnityEngine;

public class ClassTutorealDynamit : ClassFingerStart {

	    
    override public void Start() {
        base.Start();

		gameObject.SetActive(true);
    }
		
	override public void startFirstAfterWait() {
		gameObject.SetActive(true);
	}

	override public void iconUnselected(object sender) {}
}
