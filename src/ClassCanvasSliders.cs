/*
 * Points the attached canvas at the main camera when the object wakes.
 */
using UnityEngine;

public class ClassCanvasSliders : MonoBehaviour
{
	void Start ()
    {
    }


    private void Awake()
    {
        GetComponent<Canvas>().worldCamera = Camera.main;
    }


}
