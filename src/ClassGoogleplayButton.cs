/*
 * The button hides itself when running on the iOS player.
 */
using UnityEngine;

public class ClassGoogleplayButton : ClassBaseButton {

	public override void Start (){
		base.Start ();

		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			gameObject.SetActive (false);
		}
	}

}
