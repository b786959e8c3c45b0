using UnityEngine;

/// <summary>
/// Plays two magic sounds on start.
/// </summary>
public class ClassSaluteOpenIcon : MonoBehaviour {

	// Use this for initialization
	void Start () {
		ClassSound.InitAndPlay ("magic1", 1.0f, true);
		ClassSound.InitAndPlay ("magic2", 0.5f, true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
