/*
 * Story panel that slides with an exponential ease-out and hides or shows itself each time
 * ButtonVideoMenuClicked is posted. It unregisters that callback in destroy.
 */
using UnityEngine;

public class ClassMovePanelButtonMenu : ClassBasePartStory
{

    override public void Start()
    {
        base.Start();
        easeType = iTween.EaseType.easeOutExpo;

        NotificationCenter.getI.addCallback(ClassButtonVideoMenu.ButtonVideoMenuClicked, buttonVideoMenuClicked);
    }

    void buttonVideoMenuClicked(object e)
    {
        gameObject.SetActive(!gameObject.activeSelf);
    }


    override public Vector3 getPointOutOfScreen()
    {
        // Dividing the rect height in pixels by 100 gives world units. The exit point is two panel
        // heights below -worldScreenSize.y: a 200-pixel panel with worldScreenSize.y 5 ends at y
        // -9.
        float height = GetComponent<RectTransform>().rect.size.y / 100;
        float bottomYWorldPosition = -worldScreenSize.y - height * 2;
        return new Vector3(transform.position.x, bottomYWorldPosition, transform.position.z);
    }

    public override void destroy()
    {
        NotificationCenter.getI.removeCallback(ClassButtonVideoMenu.ButtonVideoMenuClicked, buttonVideoMenuClicked);
        base.destroy();
    }
}
