using UnityEngine;

public class ClassTextKids : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// This object is visible only in the kids build flag.
		gameObject.SetActive(ClassFlags.IsKids);
	}
}
