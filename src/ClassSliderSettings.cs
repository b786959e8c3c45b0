/*
 * Settings panel that shows the version and starts with eight extra buttons hidden. Tapping all
 * four hidden targets, in any order, toggles those buttons. Each option flips a static ClassFlags
 * value and closes the panel. Only the debug flag is written to PlayerPrefs here.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassSliderSettings : ClassBaseMenuSlider {

	public static string SHOW_DEBUG = "SHOW_DEBUG";

	public Button butClear;
	public Button butOpenAll;
	public Button butDebug;
	public Button butEasy;
	public Button butNoAdsLevel;
	public Button butNextLevelNoSelector;
	public Button butNextInPause;
	public Button butVideoMenu;

	public Text textVersion;

	public override void Start(){
		base.Start ();

		textVersion.text = ClassFlags.Version;

		butClear.gameObject.SetActive (false);
		butOpenAll.gameObject.SetActive (false);
		butDebug.gameObject.SetActive (false);
		butEasy.gameObject.SetActive (false);
        butNoAdsLevel.gameObject.SetActive(false);
        butNextLevelNoSelector.gameObject.SetActive(false);
        butNextInPause.gameObject.SetActive(false);
        butVideoMenu.gameObject.SetActive(false);

		// Hides two child objects by name.
		ClassAdMobeReward.SetGameObjectActive (gameObject, "Image", false);
		ClassAdMobeReward.SetGameObjectActive (gameObject, "Image (1)", false);

	}

	public override void clickClose(){
		base.clickClose ();
	}

	public override void stopedInCenter(){
		base.stopedInCenter ();

	}

	public void clickOpenAllLevels(){
		// Marks levels 1 to CountLevels − 1 with three keys each, a prefix plus the number. With
		// CountLevels 5 that covers levels 1 to 4.
		for (int i = 1; i <= ClassFlags.CountLevels - 1; i++) {
			PlayerPrefs.SetInt (ClassIconLevel.OpenLevel + i, 1);
			PlayerPrefs.SetInt (ClassIconLevel.PassedLevel + i, 1);
			PlayerPrefs.SetInt (ClassIconLevel.NoSkipLevel + i, 1);
		}
		clickClose ();
	}

	public void clickShowDebug(){
		ClassFlags.IsShowDebug = !ClassFlags.IsShowDebug;
		int v = 0;
		if (ClassFlags.IsShowDebug) {
			v=1;
		}
		// Stored as 1 or 0 so it persists across sessions.
		PlayerPrefs.SetInt (SHOW_DEBUG, v);
		clickClose ();
	}

	public void clickMakeEasy(){
		ClassFlags.IsEasyLevels = !ClassFlags.IsEasyLevels;
		clickClose ();
	}

	public void clickNoPromo(){
		ClassFlags.IsNoPromo = !ClassFlags.IsNoPromo;
		clickClose ();
	}

	public void clickNoAdsInLevel(){
		ClassFlags.IsShowAdsInInterLevels = !ClassFlags.IsShowAdsInInterLevels;
		clickClose ();
	}

	public void clickNextLevelNoSelector(){
		clickClose ();
	}

	public void clickNextInPause(){
		ClassFlags.IsNextLevelInSkip = !ClassFlags.IsNextLevelInSkip;
		clickClose ();
	}


	public void onClickClearProgress(){
		// Resources.Load needs a prefab of this name in a Resources folder.
		Instantiate (Resources.Load ("sliderClearProgress"));
	}

	/// <summary>
	/// Each flag stays set until all four are set, so taps add up in any order over time.
	/// </summary>
	bool isClick_1;
	bool isClick_2;
	bool isClick_3;
	bool isClick_4;

	public void click_1(){
		isClick_1 = true;
		testClick ();
		print ("ClassSliderSettings click_1");
	}

	public void click_2(){
		isClick_2 = true;
		testClick ();
	}

	public void click_3(){
		isClick_3 = true;
		testClick ();
	}

	public void click_4(){
		isClick_4 = true;
		testClick ();
	}


	void testClick(){
		// Each button flips from its current active state, so a second full sequence hides them
		// again; then the flags reset.
		if (isClick_1 && isClick_2 && isClick_3 && isClick_4) {
			butClear.gameObject.SetActive (!butClear.IsActive ());
			butOpenAll.gameObject.SetActive (!butOpenAll.IsActive ());
			butDebug.gameObject.SetActive (!butDebug.IsActive ());
			butEasy.gameObject.SetActive (!butEasy.IsActive ());
            butNoAdsLevel.gameObject.SetActive(!butNoAdsLevel.IsActive());
            butNextLevelNoSelector.gameObject.SetActive(!butNextLevelNoSelector.IsActive());
            butNextInPause.gameObject.SetActive(!butNextInPause.IsActive());
            butVideoMenu.gameObject.SetActive(!butVideoMenu.IsActive());
            isClick_1 = false;
			isClick_2 = false;
			isClick_3 = false;
			isClick_4 = false;
		}
	}
}
