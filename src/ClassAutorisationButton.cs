using UnityEngine;
using UnityEngine.UI;

public class ClassAutorisationButton : ClassBaseObject {

	public Button but;

	// Update is called once per frame
	void Update () {
		// Written only on change, so the button mirrors the sign-in state without setting the UI
		// every frame.
		if(but.interactable != Social.localUser.authenticated){
			but.interactable = Social.localUser.authenticated;
		}
	}
}
