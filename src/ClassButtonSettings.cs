/*
 * On each video-menu toggle, flips the button image alpha: 0 becomes 1, and any other value
 * becomes 0.
 */
using UnityEngine;
public class ClassButtonSettings : ClassBaseButtonHideIfVideoMenuMode
{
    public override void buttonVideoMenuClicked(object e)
    {
        Color c = bImage.color;
        if (c.a == 0)
        {
            c.a = 1;
        }
        else
        {
            c.a = 0;
        }

        bImage.color = c;
    }
}
