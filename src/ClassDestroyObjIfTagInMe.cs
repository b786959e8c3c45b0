/*
 * Trigger area that reacts to any collider whose tag equals tagInArea. It breaks objectDestroy
 * into pieces when it has ClassDestroyObjects, and removes its collider either way.
 */
using UnityEngine;

public class ClassDestroyObjIfTagInMe : ClassBaseGameObject
{
    public string tagInArea = string.Empty;
    public GameObject objectDestroy;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == tagInArea && objectDestroy != null)
        {
            if (objectDestroy.GetComponent<ClassDestroyObjects>() != null)
            {
                objectDestroy.GetComponent<ClassDestroyObjects>().createOskoloks();
                // Only the branch that breaks the object marks this area as no longer live.
                isLive = false;
            }

            Collider2D col = objectDestroy.GetComponent<Collider2D>();
            if (col != null)
            {
                Destroy(col);
            }
        }
    }
}
