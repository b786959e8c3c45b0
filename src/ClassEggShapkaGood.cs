/*
 * Copies isFixedFrame into the base flag before setup. When numFixedFrame is 0 or more, it then
 * stops the hat animation on that frame.
 */
using UnityEngine;

public class ClassEggShapkaGood : ClassEggShapka
{
    public bool isFixedFrame;
    public int numFixedFrame = -1;

    public override void Start()
    {
        isFixedFramee = isFixedFrame;
        base.Start();

        if (numFixedFrame > -1)
        {
            gotoAndStop(nameAnim, numFixedFrame);
        }
    }
}
