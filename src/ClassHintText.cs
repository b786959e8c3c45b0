/*
 * Places a hint over the first icon after 15 physics ticks, then waits for DISASTER_SELECTED and
 * destroys itself two ticks after a selection arrives. The callback is removed before Destroy and
 * again in OnDestroy, so it is unregistered however the object is destroyed.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class ClassHintText : MonoBehaviour
{

    void Start()
    {
        StartCoroutine(waitABit());
    }


    IEnumerator waitABit()
    {
        for (int i = 0; i < 15; i++)
        {
            yield return new WaitForFixedUpdate();
        }

        var posEggIcon = ClassIconController.IconController.getIcon(0).transform.position;
        transform.position = posEggIcon;

        NotificationCenter.getI.addCallback(ClassBaseIconDisaster.DISASTER_SELECTED, iconSelected);

    }

    void iconSelected(object sender)
    {
        StartCoroutine(waitABit2());
    }

    IEnumerator waitABit2()
    {
        for (int i = 0; i < 2; i++)
            yield return new WaitForFixedUpdate();

        NotificationCenter.getI.removeCallback(ClassBaseIconDisaster.DISASTER_SELECTED, iconSelected);
        Destroy(gameObject);
    }


    void OnDestroy()
    {
        NotificationCenter.getI.removeCallback(ClassBaseIconDisaster.DISASTER_SELECTED, iconSelected);
    }
}
