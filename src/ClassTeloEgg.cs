using UnityEngine;

public class ClassTeloEgg : ClassPartEgg {
    public bool isFixedFramee=false;
    public int numFixedFramee=-1;
	public override void Start () {
		 // Set before base.Start so the base setup uses this animation.
		 nameAnim = "telo";
		base.Start ();
        // A value of 0 or more jumps to that frame at start. setNeedFrame can still change it
        // later unless isFixedFramee is set.
        if (numFixedFramee > -1) {
            gotoAndStop(nameAnim, numFixedFramee);
        }
    }

    public override void setNeedFrame()
    {
        if (isFixedFramee) {
            return;
        }
        base.setNeedFrame();
    }

}
