/*
 * Egg part whose Start sets the animation name "rot" and, when numFixedFrame is 0 or more, stops
 * on that frame. Later frame requests are folded from the range 6 to 30 down to 1 to 5 and then
 * passed to the base class, unless isFixedFrame locks the part.
 */
using UnityEngine;

public class ClassEggRot : ClassPartEgg
{
    /// <summary>
    /// is fixed frame for movie clip
    /// </summary>
    public bool isFixedFrame;


    /// <summary>
    /// own num
    /// </summary>
    public int numFixedFrame = -1;


	// Use this for initialization
    public override void Start()
    {
        nameAnim = "rot";

        base.Start();

        // start on the fixed frame
        if (numFixedFrame > -1)
        {
            gotoAndStop(nameAnim, numFixedFrame);
        }
	}

    /// <param name="numFrame"></param>
    public override void gotoAndStopNumFrame(int numFrame)
    {
        // While isFixedFrame is set, every request is dropped; the starting frame comes only from
        // numFixedFrame.
        if (isFixedFrame)
        {
            return;
        }


        // The same fold in cycles of five: 23 becomes 3 and 26 becomes 1; values outside 6 to 30
        // are passed on unchanged.
        switch (numFrame)
        {
            case 6:
            case 11:
            case 16:
            case 21:
            case 26:

                numFrame = 1;

                break;

            case 7:
            case 12:
            case 17:
            case 22:
            case 27:

                numFrame = 2;

                break;

            case 8:
            case 13:
            case 18:
            case 23:
            case 28:

                numFrame = 3;

                break;

            case 9:
            case 14:
            case 19:
            case 24:
            case 29:

                numFrame = 4;

                break;

            case 10:
            case 15:
            case 20:
            case 25:
            case 30:

                numFrame = 5;

                break;
        }


        base.gotoAndStopNumFrame(numFrame);
    }
}
