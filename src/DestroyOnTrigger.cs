using UnityEngine;

public class DestroyOnTrigger : MonoBehaviour
{

    /// <summary>
    /// Destroys any object that enters this trigger, whatever its tag.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        Destroy(other.gameObject);
    }

}
