/*
 * Destroys its own game object when stopAnimate is called; it does nothing else.
 */
using UnityEngine;

[System.Serializable]
public class ClassIskra : MonoBehaviour
{

    public void stopAnimate()
    {
        DestroyObject(gameObject);
    }


}
