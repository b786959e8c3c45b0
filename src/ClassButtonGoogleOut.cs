/*
 * On pointer up, signs out of Google Play Games, disables ownBut, stores 0 under the
 * GooglePlayWasAutorize key and closes the slider through clickClose.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.EventSystems;
using GooglePlayGames;

public class ClassButtonGoogleOut : ClassBaseButton {

	public Button ownBut;
    public ClassSliderGPG slider;

	public override void Start () {
		base.Start();
	}

	public override void OnPointerUp(PointerEventData eventData){
		base.OnPointerUp(eventData);
		PlayGamesPlatform.Instance.SignOut();
		ownBut.interactable = false;
		signOut();
	}

    private void signOut(){
		PlayerPrefs.SetInt(ClassButtonGooglePlay.GooglePlayWasAutorize, 0);
        slider.clickClose();
	}
}
