/*
 * Animation that also plays the crack sound each time playAnimate runs.
 */
using UnityEngine;

public class ClassEggTresch : ClassBaseAnimation
{
    public override void playAnimate()
    {
        base.playAnimate();
        ClassSound.InitAndPlay("treskEgg", 0.4f, true, false);
    }
}
