/*
 * Moves a ground body vertically toward a target height at a fixed rate each physics tick, then
 * snaps it into place, recentres the background and posts TECTONIC_UPDOWN_OVER.
 * createTectonicUpDown arms the motion. FixedUpdate advances the body while Update redraws the
 * line. cancelTectonicUpDownDisaster ends it.
 */
using System.Collections;
using UnityEngine;

public class ClassGroundTectonicUpDown : ClassGroundTectonic
{

    public static string TECTONIC_UPDOWN_OVER = "TECTONIC_UPDOWN_OVER";
    [HideInInspector]
    public bool isStartTectonicUpDown;
    float endPosY;
    [HideInInspector]
    public int timeMoveUpDown;

    public void createTectonicUpDown(Vector2 endPos)
    {
        isStartTectonicUpDown = true;
        endPosY = endPos.y;

        coursMove = 1;
        if (endPosY < transform.position.y)
            coursMove = -1;
        // The target is pulled back 0.05 against the direction of travel, so the body stops short
        // of the requested y: moving down to 2.0 gives 2.05, and moving up to 2.0 gives 1.95.
        endPosY += -0.05f * coursMove;


        startPosFon = ClassPicFon.PicFon.transform.position;
        maxPik2 = 0.02f;
        curPic2 = 0.0f;
        stepPos2 = maxPik2;
        coursSwing2 = 1;
    }

    virtual public void cancelTectonicUpDownDisaster()
    {
        isStartTectonicUpDown = false;
        timeMoveUpDown = 0;

        // The background offset is reset to the origin before the line is redrawn and listeners
        // are notified.
        ClassPicFon.PicFon.transform.position = Vector3.zero;

        updateLine();

        NotificationCenter.getI.postNotification(ClassGroundTectonicUpDown.TECTONIC_UPDOWN_OVER, gameObject);


        StartCoroutine(waitUpdateLine());

    }

    IEnumerator waitUpdateLine()
    {
        yield return new WaitForFixedUpdate();
        updateLine(); // в конце, чтобы проинициализировалось смещение спрайта фона в BackgroundParitcle
    }

    override public void Update()
    {
        base.Update();
        if (isStartTectonicUpDown)
        {
            updateLine();
        }
    }

    override public void FixedUpdate()
    {
        base.FixedUpdate();
        if (isStartTectonicUpDown)
        {
            // Counts the ticks spent moving; cancelTectonicUpDownDisaster resets it to 0.
            timeMoveUpDown++;
            makeTectonicUpDown();
        }
    }

    void makeTectonicUpDown()
    {
        float step = 0.015f * coursMove;

        Vector2 newPos;
        newPos = new Vector3(transform.position.x, transform.position.y + step);


        // Steps are 0.015, so an exact match with endPosY is unlikely. Snapping once within one
        // step stops the body from stepping past the target and keeps the final position exact.
        if (Mathf.Abs(newPos.y - endPosY) <= 0.015f)
        {
            body.MovePosition(new Vector3(transform.position.x, endPosY));
            cancelTectonicUpDownDisaster();
        }
        else
        {
            body.MovePosition(newPos);
        }

    }

}
