/*
 * Adds only an empty trigger-stay handler to ClassBaseGameObject.
 */
using UnityEngine;

public class ClassJointWithGround : ClassBaseGameObject
{

    void OnTriggerStay2D(Collider2D other)
    {

    }

}
