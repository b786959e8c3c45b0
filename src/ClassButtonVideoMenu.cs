/*
 * Each click flips the static IsHideButtonsInMainMenu flag and posts ButtonVideoMenuClicked with
 * this game object as sender. Menu buttons subscribe to that notification.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClassButtonVideoMenu : ClassBaseButton
{
    public static string ButtonVideoMenuClicked = "ButtonVideoMenuClicked";
    public static bool IsHideButtonsInMainMenu;
    public override void OnPointerClick(PointerEventData eventData)
    {
        base.OnPointerClick(eventData);
        IsHideButtonsInMainMenu = !IsHideButtonsInMainMenu;
        NotificationCenter.getI.postNotification(ButtonVideoMenuClicked, gameObject);
    }
}
