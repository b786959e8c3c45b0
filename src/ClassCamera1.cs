using UnityEngine;

/// <summary>
/// Empty component; neither Start nor Update does any work.
/// </summary>
public class ClassCamera1 : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
	
	}
	
	
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
