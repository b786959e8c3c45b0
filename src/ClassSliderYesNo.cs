/*
 * Message slider with optional OK and close buttons, or one of two fixed pictures. It locks shop
 * scrolling while open and unlocks it on close. A close request that comes before the panel stops
 * in the centre is stored and replayed from stopedInCenter. OK and close each post their own
 * notification.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassSliderYesNo : ClassBaseMenuSlider {
	public Text textMain;

	public Button butOk;
	public Button butClose;
	public GameObject picNoBreakGood;
	public GameObject picSkip;

	public override void Start () {
		base.Start ();
		ClassShopScroll.IsLockMove = true;
	}
	/// <summary>
	/// Read in waitABit to choose between the animated entrance and an instant jump to the centre.
	/// </summary>
	private bool isStartWithMove = true;

	public void setText(string text, bool isShowOk = true, bool isShowClose = true, bool isStartWithMove = true, int fontSize = 30)
	{
		textMain.fontSize = fontSize;
		textMain.text = text;
		// Both the image and the Button component are switched, so a hidden button is neither
		// drawn nor clickable.
		butOk.image.enabled = isShowOk;
		butClose.image.enabled = isShowClose;
		butOk.enabled = isShowOk;
		butClose.enabled = isShowClose;
		this.isStartWithMove = isStartWithMove;
	}

	public void showPicNoBreakGood()
	{
		// Both picture modes blank the text and leave only OK, so the user can dismiss only with
		// OK.
		picNoBreakGood.SetActive (true);
		textMain.text = string.Empty;
		butOk.image.enabled = true;
		butOk.enabled = true;
		butClose.image.enabled = false;
		butClose.enabled = false;
	}

	public void showPicSkip()
	{
		picSkip.SetActive (true);
		textMain.text = string.Empty;
		butOk.image.enabled = true;
		butOk.enabled = true;
		butClose.image.enabled = false;
		butClose.enabled = false;
	}

	public static string SliderYesNo_CLICK_OK = "SliderYesNo_CLICK_OK";
	public static string SliderYesNo_CLICK_CLOSE = "SliderYesNo_CLICK_CLOSE";

	public override void waitABit()
	{
		if (isStartWithMove) {
			base.waitABit ();
		} else {
			// Without the move, this pauses all game objects, resets the scale and records the
			// current position as the home point. It then puts the panel at the world origin,
			// keeping its z, and runs the centre-arrival logic directly.
			ClassBaseGameObject.SetPauseResumeGameToAll (true);
			transform.localScale = startScale;
			upPos = this.transform.position;
			centerPos = new Vector3 (0.0f, 0.0f, this.transform.position.z);
			this.transform.position = centerPos;
			stopedInCenter ();
		}
	}

	public void clickOk()
	{
		NotificationCenter.getI.postNotification (SliderYesNo_CLICK_OK, this);
		// Listeners see CLICK_OK first and then, once the close actually runs, CLICK_CLOSE.
		clickClose ();
	}

	bool isNeedClose;

	public override void clickClose ()
	{ 

		// Before the panel reaches the centre the request is only remembered, and stopedInCenter
		// replays it.
		if (isStopedInCenterWas) {
			base.clickClose ();
			NotificationCenter.getI.postNotification (SliderYesNo_CLICK_CLOSE, this);
			ClassShopScroll.IsLockMove = false;
		} else {
			isNeedClose = true;
		}
	}

	public override void stopedInCenter ()
	{
		base.stopedInCenter ();
		if (isNeedClose) {
			clickClose ();
		}
	}
		
	public override void stopedInHome ()
	{
		base.stopedInHome ();
	}
}
