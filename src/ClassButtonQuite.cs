/*
 * Handles the quit button. When ClassAdMobeReward.needGameExitPopup returns true, it shows a
 * yes/no slider and listens for the slider's OK and close events; otherwise
 * ClassAdMobeReward.QuitGame does the quitting.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClassButtonQuite : ClassBaseButton
{
    public override void OnPointerClick(PointerEventData eventData)
    {
        base.OnPointerClick(eventData);

        if (ClassAdMobeReward.needGameExitPopup())
        {
            ClassSliderYesNoMain.Show("退出游戏？", true, true, true, 0, 30);
            NotificationCenter.getI.addCallback(ClassSliderYesNo.SliderYesNo_CLICK_OK, quit);
            NotificationCenter.getI.addCallback(ClassSliderYesNo.SliderYesNo_CLICK_CLOSE, close);
        }
        else
        {
            ClassAdMobeReward.QuitGame();
        }
    }

    private void quit(object sender)
    {
        print("ClassButtonQuite quit!!!");
        Application.Quit();
    }

    /// <summary>
    /// Unsubscribes both slider listeners that OnPointerClick added.
    /// </summary>
    private void close(object sender = null)
    {
        NotificationCenter.getI.removeCallback(ClassSliderYesNo.SliderYesNo_CLICK_OK, quit);
        NotificationCenter.getI.removeCallback(ClassSliderYesNo.SliderYesNo_CLICK_CLOSE, close);
    }
}
