/*
 * Runs the main menu scene. On start it makes sure a current level is saved, sets up the reward ad
 * object, plays the menu music and switches off several social, consent, promo and shop objects.
 * Each frame it handles the back button, either by showing a yes/no quit popup or by quitting
 * through the ad class. Its buttons load the Selector scene, spawn settings or social sliders, or
 * open the shop, wardrobe, achievements and leaderboard views.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassCanvasMainMenu : MonoBehaviour
{
	// Static
	public static ClassCanvasMainMenu MainMenu;

	public Text textDebug;

	public string NAME_WARDROBE_IN_MENU = string.Empty;

	private int counterTryShowAds;
	private static bool isInterAdShowed;

	/////////////////
	/// MONOBEHAVIOR
	private void Start()
	{
		this.textDebug.gameObject.SetActive (ClassFlags.IsShowDebug);
		this.textDebug.text += "\nStart ";

		// PlayerPrefs.GetInt returns 0 for a missing key, so on first launch the current level
		// becomes 1, while any nonzero stored value is kept.
		if (PlayerPrefs.GetInt (ClassIconLevel.NumCurrentLevel) == 0)
			PlayerPrefs.SetInt (ClassIconLevel.NumCurrentLevel, 1);

		ClassAdMobeReward.Instance.init ();
		ClassMusic.PlayMusic (ClassSound.GetAudioclipByName ("musMenu"), 1f, true);

		ClassButMusic.TestMode ();
		ClassButSound.TestMode ();

		ClassAdMobeReward.SetGameObjectActive (this.gameObject, "social", false);
		ClassAdMobeReward.SetGameObjectActive (this.gameObject, "leaderboard", false);
		ClassAdMobeReward.SetGameObjectActive (this.gameObject, "achievements", false);
		ClassAdMobeReward.SetGameObjectActive (this.gameObject, "btnGPG", false);
		ClassAdMobeReward.SetGameObjectActive (this.gameObject, "but_GDRP", false);
		ClassAdMobeReward.SetGameObjectActive (this.gameObject, "promoPlayFree", false);
		ClassAdMobeReward.SetGameObjectActive (this.gameObject, "shop", false);
	}


	private void quit(object sender)
	{
		Application.Quit();
	}

	private void close(object sender = null)
	{
		// Removes both popup handlers together, so a later popup's OK or close does not reach this
		// menu's quit or close.
		NotificationCenter.getI.removeCallback(ClassSliderYesNo.SliderYesNo_CLICK_OK, quit);
		NotificationCenter.getI.removeCallback(ClassSliderYesNo.SliderYesNo_CLICK_CLOSE, close);
	}

	private void Awake()
	{
		// Set in Awake so the static reference is filled before any Start runs.
		MainMenu = this;
	}

	private void Update()
	{
		// Returns at once unless the game manager reports a back press.
		if (!ClassGameManager.GetIsBackButtonHappenForSience ())
			return;

		if (ClassAdMobeReward.needGameExitPopup())
		{
			ClassSliderYesNoMain.Show("退出游戏？", true, true,true,0,30);
			NotificationCenter.getI.addCallback(ClassSliderYesNo.SliderYesNo_CLICK_OK, quit);
			NotificationCenter.getI.addCallback(ClassSliderYesNo.SliderYesNo_CLICK_CLOSE, close);
		}
		else
		{
			ClassAdMobeReward.QuitGame();
		}
	}

	//=================================
	// Button
	public void onClickShop(){
		ClassLevelController.SHOP_NOADS();
	}

	public void onClickPlay()
	{
		this.loadSelector ();
	}

	private void loadSelector(object e = null)
	{
		ClassFade.LoadLevel("Selector", true);
	}


	public void onClickSettings()
	{
		Instantiate (Resources.Load ("sliderSettings"));
	}

	public void onClickSocial()
	{
		Instantiate (Resources.Load ("sliderSocial"));
	}

	public void onClickAchievements()
	{
		// The text written before and after the call shows in the debug output whether
		// ShowAchievementsUI returned.
		this.textDebug.text += "\nClickAchievements";
		Social.ShowAchievementsUI ();
		this.textDebug.text += "\nClickAchievements - ok";
	}
	public void onClickLeaderboard()
	{
		this.textDebug.text += "\nClickLeaderboard";
		ClassLinks.ClickLeaderboardTimer ();
		this.textDebug.text += "\nClickLeaderboard - ok";
	}
		

	public void onClickWardrobe(){
		ClassLinks.Analytic_CkickWardrobe_MENU ();
		ClassLevelController.SHOP_WARDROBE ();
	}
	//=================================

	/// <summary>
	/// 销毁时，清空静态变量的引用
	/// </summary>
	void OnDestroy()
	{
		ClassCanvasMainMenu.MainMenu = null;
	}

}
