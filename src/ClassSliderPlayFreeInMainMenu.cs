/*
 * Animated promo panel in the main menu that turns itself off when the no-promo flag is set.
 * Otherwise it flips its visibility each time the video-menu button notification arrives and
 * replays the animation whenever it becomes visible.
 */
using UnityEngine;

public class ClassSliderPlayFreeInMainMenu : ClassBaseAnimation {
	public override void Start () {
		base.Start ();
		if (ClassFlags.IsNoPromo) {
			gameObject.SetActive(false);
			// Returning here also skips the callback registration, so a panel hidden by the flag
			// never reacts to the video button.
			return;
		}
		playAnimate ();
		NotificationCenter.getI.addCallback (ClassButtonVideoMenu.ButtonVideoMenuClicked, buttonVideoMenuClicked);
	}

	void buttonVideoMenuClicked(object e)
	{
		gameObject.SetActive(!gameObject.activeSelf);
		if (gameObject.activeSelf) {
			playAnimate ();
		}
	}

	public virtual void clickPROMO()
	{
		ClassLinks.ClickPROMO();
	}

	void OnDestroy()
	{
		NotificationCenter.getI.removeCallback (ClassButtonVideoMenu.ButtonVideoMenuClicked, buttonVideoMenuClicked);
	}
}
