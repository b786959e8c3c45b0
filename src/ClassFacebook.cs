/*
 * Button whose click does only the base button handling.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClassFacebook : ClassBaseButton
{
    public override void OnPointerClick(PointerEventData eventData)
    {
        base.OnPointerClick(eventData);
    }
}
