/*
 * Tutorial finger that shows how to drag the ground. startMove presses on ClassGround, slides the
 * finger toward pointToMove and resumes its animation. animFingerHasUp releases the press, and
 * animFingerEnded returns the finger to startPosition.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

public class ClassFingerMoveGround : ClassFingerStart
{
    public Vector2 pointToMove;
    public float speedMove = 0.05f;
    private Vector2 startPosition = Vector2.zero;

    public ClassAnimFingerMoveGround animFingerMoveGround;
    public ClassGround ground;

    private bool isGenerateMouseDown;

    public override void Start()
    {
        base.Start();
        startPosition = transform.position;
    }

    public override void iconUnselected(object sender)
    {
        gameObject.SetActive(false);
    }

    public override void iconSelected(object sender)
    {
        base.iconSelected(sender);

        // Vector2.zero means no position has been recorded, so a finger that starts exactly at the
        // origin is not moved back.
        if (!startPosition.Equals(Vector2.zero))
        {
            transform.position = startPosition;
        }
        animFingerMoveGround.continueAnim();
    }

    public void startMove()
    {
        startPosition = transform.position;

        ground.generateMouseDown();
        StartCoroutine(actionMoveToPoint());
    }

    IEnumerator actionMoveToPoint()
    {
        float dist = float.MaxValue;

        // Moves speedMove per fixed step and stops once within one step; a distance of 1 at 0.05
        // takes about 20 steps.
        while (dist > speedMove)
        {
            transform.position = Vector2.MoveTowards(transform.position, pointToMove, speedMove);
            dist = Vector2.Distance(transform.position, pointToMove);
            yield return new WaitForFixedUpdate();
        }

        animFingerMoveGround.continueAnim();
    }

    public void animFingerHasUp()
    {
        ground.generateMouseUp();
    }

    public void animFingerEnded()
    {
        transform.position = startPosition;
    }
}
