using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds Text refs for the level number and timer; it has no logic of its own.
/// </summary>
public class ClassTextLevel : MonoBehaviour {
    public Text textNumLevel;
    public Text textTimerDisaster;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
