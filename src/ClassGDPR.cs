/*
 * A consent slider menu whose choice is saved in PlayerPrefs under KEY_GDPR. Yes stores "0" and
 * closes. No closes and calls SHOP_NOADS without storing anything, so GetValueGDPR keeps returning
 * whatever was stored before, or "1".
 */
using UnityEngine;

public class ClassGDPR : ClassBaseMenuSlider {
	static string KEY_GDPR = "KEY_GDPR";

	public override void Start (){
		base.Start ();

	}

	public void clickGoogle(){
		ClassLinks.ClickGoogle ();
	}

	public void clickRenvivan(){
		ClassLinks.ClickRenvivanPP ();
	}

	public void clickYes(){
		SetValueGDPR ("0");
		clickClose ();
	}

	public void clickNo(){
		clickClose ();
		ClassLevelController.SHOP_NOADS ();
	}

	public override void clickClose (){
		base.clickClose ();

	}
	

	public static string GetValueGDPR(){
		// Returns "1" when nothing has been stored yet, so no consent is read as no consent.
		string resKey = PlayerPrefs.GetString (KEY_GDPR, "1");
		Debug.Log ("ClassGDPR GetValueGDPR=" + resKey);
		return resKey;
	}

	public static void SetValueGDPR(string value){
		Debug.Log ("ClassGDPR SetValueGDPR=" + value);
		PlayerPrefs.SetString (KEY_GDPR, value);
	}

}
