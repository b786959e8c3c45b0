/*
 * Button handler that records which screen opened the more-games slider, sends a CLICK_MOREGAMES
 * analytics event and instantiates the sliderPromo prefab.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassMoreGames : ClassBaseButton
{
    public static string FROM_WHERE = string.Empty;
    public string fromWhereForSlider = string.Empty;


    public void clickPromo()
    {
        FROM_WHERE = fromWhereForSlider;

        ClassLinks.SendStatistic(ClassLinks.CLICK_MOREGAMES, fromWhere);
        Instantiate(Resources.Load("sliderPromo"));
    }
}
