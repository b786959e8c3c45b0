using UnityEngine;

public class ClassTestMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}



	/// <summary>
	/// Each button loads a scene by name through the fade transition.
	/// </summary>
	public void testMenu() {
		ClassFade.LoadLevel("Menu", true);
	}

	public void testSelector() {
		ClassFade.LoadLevel("Selector", true);
	}
	public void testGame() {
		ClassFade.LoadLevel("Level_1-s", true);
	}


	// Update is called once per frame
	void Update () {
	
	}
}
