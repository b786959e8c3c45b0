/*
 * Keeps an egg kinematic while this trigger overlaps ground. It releases the egg to physics and
 * destroys itself once ground has been missing for four ticks. If the egg is gone, it destroys
 * itself at once.
 */
using UnityEngine;

[System.Serializable]
public class ClassHomutEggToGround : MonoBehaviour
{

    public GameObject gameObjEgg;
    private int timeLive;
    bool isGroundHere = true;

    void Start()
    {
        if (gameObjEgg != null)
            gameObjEgg.GetComponent<Rigidbody2D>().isKinematic = true;
        else
            Destroy(gameObject);
    }

    void FixedUpdate()
    {
        if (gameObjEgg == null)
            Destroy(gameObject);
        else
        {
            if (!isGroundHere)
            {
                // timeLive is never reset, so ticks without ground add up even if ground returns
                // in between.
                if ((++timeLive) > 3)
                {
                    gameObjEgg.GetComponent<Rigidbody2D>().isKinematic = false;
                    Destroy(gameObject);
                }
            }
        }
        // Cleared every tick and set again by OnTriggerStay2D, so the check above only sees
        // contacts reported since the previous tick. The initial true spares the first tick.
        isGroundHere = false;
    }

    void OnTriggerStay2D(Collider2D other)
    {
        var scriptGround = other.gameObject.GetComponent<ClassGround>();
        if (scriptGround != null)
        {
            isGroundHere = true;
        }
    }

}
