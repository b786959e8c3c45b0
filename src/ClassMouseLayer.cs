/*
 * Logs a console message when the object is selected through the EventSystem or clicked with the
 * mouse; it does nothing else.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClassMouseLayer : MonoBehaviour, ISelectHandler
{

    public void OnSelect(BaseEventData eventData)
    {

        print("ClassMouseLayer OnSelect");

    }

    public void OnMouseDown()
    {
        print("ClassMouseLayer OnMouseDown");
    }

}
