using UnityEngine;

public class ClassVeter : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Only logs the pointer's world position.
	/// </summary>
	void OnMouseUp() {
		Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Debug.Log("ClassVeter OnMouseUp " + mousePos);
	}

	void OnMouseDown() {
		Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Debug.Log("ClassVeter OnMouseDown " + mousePos);
	}
}
