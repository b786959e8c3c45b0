/*
 * Plays its animation on start and toggles its own visibility each time the video-menu button
 * posts its notification. It replays the animation whenever it becomes visible, and OnDestroy
 * removes the listener.
 */
using UnityEngine;

public class ClassButtonPlay : ClassBaseAnimation
{
    public override void Start()
    {
        base.Start();
        playAnimate();

        NotificationCenter.getI.addCallback(ClassButtonVideoMenu.ButtonVideoMenuClicked, buttonVideoMenuClicked);
    }

    public virtual void buttonVideoMenuClicked(object e)
    {
        gameObject.SetActive(!gameObject.activeSelf);
        if (gameObject.activeSelf)
        {
            playAnimate();
        }
    }

    void OnDestroy()
    {
        NotificationCenter.getI.removeCallback(ClassButtonVideoMenu.ButtonVideoMenuClicked, buttonVideoMenuClicked);
    }
}
