using UnityEngine;


/// <summary>
/// Empty component with no behaviour of its own.
/// </summary>
[System.Serializable]
public class ClassIconRegular : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
