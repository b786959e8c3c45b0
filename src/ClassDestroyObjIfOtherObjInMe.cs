/*
 * Trigger area that reacts when the assigned objectInArea enters. It breaks objectDestroy into
 * pieces through its ClassDestroyObjects component, or destroys it outright if it has none, and
 * then marks itself no longer live.
 */
using UnityEngine;

public class ClassDestroyObjIfOtherObjInMe : ClassBaseGameObject
{
    public GameObject objectInArea;
    public GameObject objectDestroy;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject == objectInArea && objectDestroy != null)
        {
            if (objectDestroy.GetComponent<ClassDestroyObjects>() != null)
            {
                Collider2D col = objectDestroy.GetComponent<Collider2D>();
                if (col != null)
                {
                    Destroy(col);// требуется чтобы больше не было коллизии, иначе срабатывает два оскалка
                }
                objectDestroy.GetComponent<ClassDestroyObjects>().createOskoloks();
            }
            else
            {
                Destroy(objectDestroy);
            }

            // Set in both branches, after objectDestroy has been handled.
            isLive = false;
        }
    }
}
