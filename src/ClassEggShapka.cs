using UnityEngine;

public class ClassEggShapka : ClassPartEgg
{
    /// <summary>
    /// is fixed frame for movie clip
    /// </summary>
    public bool isFixedFramee;


    /// <summary>
    /// own num
    /// </summary>
    public int numFixedFramee = -1;



	// Use this for initialization
    public override void Start()
    {
        nameAnim = "shapka";

        base.Start();

        // start on the fixed frame
        if (numFixedFramee > -1)
        {
            gotoAndStop(nameAnim, numFixedFramee);
        }
	}


    public override void gotoAndStopNumFrame(int numFrame)
    {
        // Hat keeps its fixed frame and, unlike eyes and mouth, frame numbers are not folded.
        if (isFixedFramee)
        {
            return;
        }

        base.gotoAndStopNumFrame(numFrame);
    }
}
