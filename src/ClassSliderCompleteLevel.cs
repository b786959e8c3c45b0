/*
 * Level-complete panel. Its Next, Reset and Wardrobe buttons go straight through goAfterAds. Shop
 * Coins goes first through showInterLevelAds, which may show an interstitial or a video ad and
 * resume through a NotificationCenter callback. nameButtonClick holds the chosen action across
 * that wait. Start counts every complete panel in a static counter, informs the interlevel ad
 * manager and preloads a reward ad.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;

public class ClassSliderCompleteLevel : ClassSliderPause {

	public Button butReset;
	public Button butNext;
	public Button butSelector;
	public GameObject eggxellent;

	public AudioClip soundFanfar;

	string CLICK_NEXT = "CLICK_NEXT";
	string CLICK_RESET = "CLICK_RESET"; 
	string CLICK_SHOP_COINS = "CLICK_SHOP_COINS";
	string CLICK_SHOP_WARD = "CLICK_SHOP_WARD";

	string nameButtonClick = string.Empty;

	bool isShowedAds = false;

	/// <summary>
	/// Static, so the count keeps growing across panels and levels.
	/// </summary>
	public static int CountInterLevels;

	public override void Start () {
		base.Start ();
		CountInterLevels += 1;

		ClassAdMobeInterlevelAds.Instance.addCountInterLevelHappened ();

		ClassAdMobeReward.loadAd (0);
	}


	/// <summary>
	/// Needs a signed-in local user and is skipped when the flag is set.
	/// </summary>
	public void onClickBrokenEggs(){
		if (!Social.localUser.authenticated)
			return;

		if(ClassFlags.IsXiaomi){			
			return;
		}

		(Social.Active as PlayGamesPlatform).SetDefaultLeaderboardForUI ("YOUR_LEADERBOARD_ID");
		Social.ShowLeaderboardUI ();
	}

    public override void waitABit() {
        base.waitABit();

        // The base waitABit runs first, then the fanfare plays.
        ClassSound.InitByAudioClipAndPlay(soundFanfar, 1, true, false);
    }

    public override void stopedInCenter() {
        base.stopedInCenter();

		// Exact matches, so each achievement triggers only on its own level.
		if(ClassLevelController.NumLevel==10){
			ClassAchievements.MakeAchiByName (ClassAchievements.BIT_10_LEVELS);
		}
		if(ClassLevelController.NumLevel==50){
			ClassAchievements.MakeAchiByName (ClassAchievements.BIT_50_LEVELS);
		}
		if(ClassLevelController.NumLevel==100){
			ClassAchievements.MakeAchiByName (ClassAchievements.BIT_100_LEVELS);
		}

		ClassAchievements.UpdateAchievementsForBrokenEggsAndLeaderboards();

		// The base method has just shown the counter; it is hidden again for the first three
		// levels and in kids mode.
		if (ClassLevelController.NumLevel <= 3) {
			coinsСounter.SetActive (false);
		}
		if (ClassFlags.IsKids) {
			coinsСounter.SetActive(false);
		}
		eggxellent.GetComponent<ClassEggcellent>().playAnimate();

		if (!ClassAdMobeInterlevelAds.Instance.isFirstLoadWas) {
			ClassAdMobeInterlevelAds.Instance.init ();
		}

    }

	public void showInterLevelAds(string butClick){
		// The guard lets at most one ad request start per panel instance.
		if (!isShowedAds) {
			isShowedAds = true;
			nameButtonClick = butClick;			
			// 1 shows an interstitial and waits for its event, 2 shows a video when one is ready,
			// and any other value continues at once.
			int typeNeedShow = ClassAdMobeInterlevelAds.Instance.getIsNeedShowAds (ClassLevelController.NumLevel);
			if (typeNeedShow == 1) {
				NotificationCenter.getI.addCallback (ClassAdMobeInterlevelAds.ADS_INTERLEVEL_SOME_EVENT, goAfterAds);
				ClassAdMobeInterlevelAds.Instance.showAdMobeAfterLevel ();
			}else if (typeNeedShow == 2) {
				// With no video ready, it goes on at once; otherwise the bridge's answer posts the event.
				if (!ClassAdMobeReward.Instance.GetIsReadyToShowVideoAd ()) {
					goAfterAds ();
					return;
				}
					NotificationCenter.getI.addCallback (ClassAdMobeReward.ADS_VIDEO_SOME_EVENT, goAfterAds);
					ClassAdMobeReward.Instance.showVideoAds (false, false);					
			}else{
				goAfterAds ();
			}
		}
	}

	/// <summary>
	/// Both callbacks are removed first, so a later ad event cannot repeat the action. The default
	/// null argument lets buttons call it directly.
	/// </summary>
	void goAfterAds(object e=null){
		NotificationCenter.getI.removeCallback(ClassAdMobeInterlevelAds.ADS_INTERLEVEL_SOME_EVENT, goAfterAds);
		NotificationCenter.getI.removeCallback (ClassAdMobeReward.ADS_VIDEO_SOME_EVENT, goAfterAds);

		if (nameButtonClick == CLICK_NEXT) {
			ClassLevelController.LevelController.NEXT_LEVEL_FROM_COMPLETE ();
		}
		if (nameButtonClick == CLICK_RESET) {
			base.clickReset ();
		}
		if (nameButtonClick == CLICK_SHOP_COINS) {
			base.clickShopCoins();
		}
		if (nameButtonClick == CLICK_SHOP_WARD) {
			base.clickWardrobe();
		}
		// Cleared so a stray later call does nothing.
		nameButtonClick = string.Empty;
	}



	public void clickNextFromComplete() {
		nameButtonClick = CLICK_NEXT;
		goAfterAds ();
	}

	public override void clickReset() {
		nameButtonClick = CLICK_RESET;
		goAfterAds ();
	}

	public override void clickShopCoins() {		
		showInterLevelAds(CLICK_SHOP_COINS);
	}

	public override void clickWardrobe() {
		nameButtonClick = CLICK_SHOP_WARD;
		goAfterAds ();
	}

	void playNext() {
    }

    void playSelector() {
    }


	public void clickSocialFromComplete(){
		print ("ClassSliderCompleteLevel clickSocialFromComplete");
	}


    public override void Update() {
        base.Update();

		// The Android back button acts as Reset.
		if (ClassGameManager.TestIfPressAndroidBackButton ()) {
			clickReset ();
			return;
		}
    }

	public override void destroy ()
	{
		// Unregisters goAfterAds so a pending ad event cannot reach this panel after it is
		// destroyed.
		NotificationCenter.getI.removeCallback(ClassAdMobeInterlevelAds.ADS_INTERLEVEL_SOME_EVENT, goAfterAds);
		NotificationCenter.getI.removeCallback (ClassAdMobeReward.ADS_VIDEO_SOME_EVENT, goAfterAds);
		base.destroy ();
	}
}
