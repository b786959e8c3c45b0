/*
 * Keeps a static registry of ClassMyObject instances so that, around background creation, all of
 * them can be parked off-screen and then returned. Each instance registers in Start and leaves the
 * registry in destroy, which OnDestroy calls. ActionBeforCreateBackground must run before
 * ActionAfterCreateBackground, because the latter restores the positions the former saved.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ClassMyObject : ClassBaseObject
{

    public static ArrayList ArrMyObject = new ArrayList();
    private Vector2 startPosBeforCreateBackground;

    private bool isActiveInStart = true;

    public override void Start()
    {
        base.Start();
        ArrMyObject.Add(this);
    }

    public static void ActionBeforCreateBackground()
    {
        foreach (ClassMyObject myObj in ArrMyObject)
        {
            myObj.actionBeforCreateBackground();
        }
    }

    public virtual void actionBeforCreateBackground()
    {
        // Active state and local position are captured here for the matching restore call.
        isActiveInStart = gameObject.activeSelf;

        startPosBeforCreateBackground = transform.localPosition;
        // Parked at local y 9999, far outside the view.
        transform.localPosition = new Vector2(0, 9999);
    }

    public static void ActionAfterCreateBackground()
    {
        foreach (ClassMyObject myObj in ArrMyObject)
        {
            myObj.actionAfterCreateBackground();
        }
    }

    public virtual void actionAfterCreateBackground()
    {
        // Objects that were inactive at the before-call keep the parked position.
        if (isActiveInStart)
            transform.localPosition = startPosBeforCreateBackground;
    }

    virtual public void destroy()
    {
        ArrMyObject.Remove(this);

    }

    void OnDestroy()
    {
        destroy();
    }
}
