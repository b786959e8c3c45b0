/*
 * On start, the animation is shown stopped at frame 1 of "ochki".
 */
using UnityEngine;

public class ClassTestClass : ClassBaseAnimation {

	    
    override public void Start() {
        base.Start();
		gotoAndStop("ochki", 1);
    }
}
