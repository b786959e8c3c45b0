/*
 * Button that toggles its own active state each time the ButtonVideoMenuClicked notification
 * fires. The subscription is made in Start and kept while the object is inactive, so a second
 * notification reactivates it; OnDestroy removes it.
 */
using UnityEngine;

public class ClassBaseButtonHideIfVideoMenuMode : ClassBaseButton {

	public override void Start () {
		base.Start();

		NotificationCenter.getI.addCallback(ClassButtonVideoMenu.ButtonVideoMenuClicked, buttonVideoMenuClicked);
	}

	public virtual void buttonVideoMenuClicked(object e){

		gameObject.SetActive(!gameObject.activeSelf);
	}

	void OnDestroy(){
		NotificationCenter.getI.removeCallback(ClassButtonVideoMenu.ButtonVideoMenuClicked, buttonVideoMenuClicked);
	}

}
