/*
 * Drives the menu, settings, social, Google Play, consent, promo and story screens through the
 * shared test host. Most tests click named objects, then advance the engine a fixed number of
 * frames so slides, fades and scene loads can finish. They then check scene names, PlayerPrefs
 * values, visibility and the calls the engine recorded. Tests that change static flags such as
 * ClassFlags.IsShowDebug or IsKids reset them in finally blocks, because those statics outlive a
 * single test.
 */
using GoogleMobileAds.Api;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void J02_LoadingScreenShowsTheDevicePictureThenTheMenuWithLightningAndFire()
	{
		// At 800x480 the loading picture is expected in its _low form, the same screen size J45
		// uses for low-resolution images.
		Screen.width = 800;
		Screen.height = 480;
		// host.Start is called instead of Launch so the loading screen can be checked before the
		// menu replaces it two frames later.
		host.Start();
		Assert.Equal("loading_low", Host.Find("picLoading").GetComponent<Image>().sprite.name);
		Engine.Step(2);
		Assert.Equal("Menu", Scene);
		// The lightning animation and the fire clone are checked only after 100 more frames, once
		// the menu has had time to start them.
		Engine.Step(100);
		Assert.True(Play.Called("Animator.Play groza"));
		Assert.True(Play.Shown("flyFireMenu(Clone)"));
	}

	[Fact]
	public void J03_MenuPlaysMusicHidesEditionButtonsAndAnimates()
	{
		Launch(10);
		Assert.False(Play.Shown("social"));
		Assert.False(Play.Shown("shop"));
		// The cloud's x is sampled here and compared 200 frames later, which shows that it drifts
		// left.
		float cloudX = Host.Find("oblMenu").transform.position.x;
		Engine.Step(200);
		Assert.True(Play.Called("AudioSource.Play musMenu"));
		Assert.True(Host.Find("oblMenu").transform.position.x < cloudX);
		Assert.NotNull(Host.Find("flyFireMenu(Clone)"));
		// By then the button panel is expected to have settled at y = -3.
		Assert.Equal(new Vector3(0, -3, 0), Host.Find("panelButtons").transform.position);
	}

	[Fact]
	public void J04_PlayFadesIntoSelector()
	{
		Launch();
		host.Click("butPlay");
		Engine.Step(60);
		Assert.Equal("Selector", Scene);
	}

	[Fact]
	public void J05_J06_MusicAndSoundButtonsMuteKeepStateAndSwapSprite()
	{
		Launch();
		host.Click("butMusic");
		// Muting saves 1 under the music key, drops the mixer's music volume to -80 and swaps in
		// the off sprite.
		Assert.Equal(1, PlayerPrefs.GetInt(ClassButMusic.MUSIC_IDSAVE));
		Assert.True(Play.Called("AudioMixer.SetFloat musicValume -80"));
		Assert.Equal("butMusicOff", Host.Find("butMusic").GetComponent<Image>().overrideSprite.name);
		// Two sound clicks save 1 and then 0, so the button toggles rather than only muting.
		host.Click("butSound");
		Assert.Equal(1, PlayerPrefs.GetInt(ClassButSound.SOUND_IDSAVE));
		host.Click("butSound");
		Assert.Equal(0, PlayerPrefs.GetInt(ClassButSound.SOUND_IDSAVE));
		// Calls are cleared before the menu reloads, so the -80 mixer call found afterwards can
		// only come from the saved music setting being reapplied on load.
		Engine.Calls.Clear();
		host.Run("load Menu");
		Engine.Step(5);
		Assert.True(Play.Called("AudioMixer.SetFloat musicValume -80"));
	}

	[Fact]
	public void J07_SettingsSlidesInPausesShowsVersionTogglesHiddenButtonsAndCloses()
	{
		try
		{
			Launch();
			host.Click("butSettings");
			Engine.Step(60);
			// Opening settings sets timeScale to 0, and after 60 frames the sliding panel rests at
			// the origin.
			Assert.Equal(0f, Time.timeScale);
			Assert.Equal(Vector3.zero, Host.Find("sliderSettings(Clone)/PanelMove").transform.position);
			Assert.Equal(ClassFlags.Version, Host.Find("textVersion").GetComponent<Text>().text);
			Assert.False(Play.Shown("butDebug"));
			// Tapping spot1 to spot3 still leaves the debug button hidden; it appears once spot4
			// follows.
			foreach (string spot in new[] { "spot1", "spot2", "spot3" }) host.Click(spot);
			Assert.False(Play.Shown("butDebug"));
			host.Click("spot4");
			Assert.True(Play.Shown("butDebug"));
			// Pressing debug saves SHOW_DEBUG = 1, restores timeScale to 1 and closes the settings
			// slider.
			host.Click("butDebug");
			Engine.Step(60);
			Assert.Equal(1, PlayerPrefs.GetInt(ClassSliderSettings.SHOW_DEBUG));
			Assert.Equal(1f, Time.timeScale);
			Assert.False(Play.Shown("sliderSettings(Clone)"));
		}
		finally { ClassFlags.IsShowDebug = false; }
	}

	[Fact]
	public void J08_ClearProgressZeroesProgressScoresAndCoinsThenOpensSelector()
	{
		// Level 3 is seeded as passed with 700 points, plus 5000 coins, so the clear can be shown
		// to zero each of them.
		PlayerPrefs.SetInt(ClassIconLevel.PassedLevel + 3, 1);
		PlayerPrefs.SetInt(ClassScores.LEVEL_SCORES + 3, 700);
		PlayerPrefs.SetInt(ClassCoins.SAVE_COINS, 5000);
		Launch();
		host.Click("butSettings");
		Engine.Step(60);
		// The four spot taps reveal the hidden settings buttons, butClear among them.
		foreach (string spot in new[] { "spot1", "spot2", "spot3", "spot4" }) host.Click(spot);
		host.Click("butClear");
		Engine.Step(60);
		// Clearing waits for OK in its own slider; only after it do the values reset and the
		// selector open.
		host.Click("sliderClearProgress(Clone)/PanelMove/butOk");
		Engine.Step(60);
		Assert.Equal(0, PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + 3));
		Assert.Equal(0, ClassScores.GetTotalScores());
		Assert.Equal(0, PlayerPrefs.GetInt(ClassCoins.SAVE_COINS));
		Assert.Equal("Selector", Scene);
	}

	[Fact]
	public void J09_J46_RateSocialShareAndMoreGamesOpenPagesAndSendStatistics()
	{
		Launch();
		host.Click("butRate");
		// Rate opens a Google Play page and records an analytics event tagged MENU=ANDROID.
		Assert.Contains(Application.OpenedUrls, u => u.Contains("play.google.com"));
		Assert.Contains("Analytics.CustomEvent CLICK_RATE MENU=ANDROID", Engine.Calls);
		host.Click("butSocial");
		Engine.Step(60);
		host.Click("butFacebook");
		host.Click("butTwitter");
		host.Click("butStudio");
		// The count of 4 is the rate page plus the three social links, because OpenedUrls is not
		// cleared between clicks.
		Assert.Equal(4, Application.OpenedUrls.Count);
		host.Click("butShare");
		// Share is expected as an Android activity call rather than an opened URL.
		Assert.True(Play.Called("Android Activity.startActivity"));
		host.Click("sliderSocial(Clone)/PanelMove/butClose");
		Engine.Step(60);
		host.Click("butMoreGames");
		Engine.Step(60);
		Assert.True(Play.Shown("sliderPromo(Clone)"));
		Assert.Contains("Analytics.CustomEvent CLICK_MOREGAMES MENU=ANDROID", Engine.Calls);
	}

	[Fact]
	public void J09_KidsEditionNeitherRatesNorSendsStatistics()
	{
		Launch();
		// IsKids is set after Launch; with it set, Rate opens no page and records no analytics
		// call.
		ClassFlags.IsKids = true;
		try { host.Click("butRate"); }
		finally { ClassFlags.IsKids = false; }
		Assert.Empty(Application.OpenedUrls);
		Assert.False(Play.Called("Analytics"));
	}

	[Fact]
	public void J10_GooglePlaySignsInShowsItsSliderSignsOutAndSignsInByItselfNextTime()
	{
		Launch();
		host.Click("butGooglePlay");
		// With AnswerSignIn not yet set to true, the first attempt leaves the user signed out and
		// shows no slider.
		Engine.Step(30);
		Assert.False(Social.localUser.authenticated);
		Assert.False(Play.Shown("sliderGPG(Clone)"));
		PlayGamesLocalUser.AnswerSignIn = true;
		host.Click("butGooglePlay");
		Engine.Step(60);
		Assert.True(Play.Shown("sliderGPG(Clone)"));
		Assert.True(Host.Find("butLeaderboard").GetComponent<Button>().interactable);
		host.Click("butLeaderboard");
		Assert.True(Play.Called("Social.ShowLeaderboardUI"));
		host.Click("butGoogleOut");
		Engine.Step(60);
		Assert.False(Social.localUser.authenticated);
		// Signing out saves 0 under GooglePlayWasAutorize; setting it back to 1 before the reload
		// makes sign-in happen without a click and without the slider.
		Assert.Equal(0, PlayerPrefs.GetInt(ClassButtonGooglePlay.GooglePlayWasAutorize));
		PlayerPrefs.SetInt(ClassButtonGooglePlay.GooglePlayWasAutorize, 1);
		host.Run("load Menu");
		Engine.Step(40);
		Assert.True(Social.localUser.authenticated);
		Assert.False(Play.Shown("sliderGPG(Clone)"));
	}

	[Fact]
	public void J12_GdprYesStoresConsentNoOpensRemoveAdsAndPolicyLinksOpen()
	{
		Launch();
		host.Click("butGDPR");
		Engine.Step(60);
		// Each policy link opens one page, which gives 2 URLs.
		host.Click("butPolicyGoogle");
		host.Click("butPolicyStudio");
		Assert.Equal(2, Application.OpenedUrls.Count);
		// Before OK the stored consent reads "1"; OK changes it to "0" and closes the slider.
		Assert.Equal("1", ClassGDPR.GetValueGDPR());
		host.Click("sliderGDRP(Clone)/PanelMove/butOk");
		Engine.Step(60);
		Assert.Equal("0", ClassGDPR.GetValueGDPR());
		Assert.False(Play.Shown("sliderGDRP(Clone)"));
		host.Click("butGDPR");
		Engine.Step(60);
		// Choosing No leads to the shop and saves the remove-ads tab as the one to open.
		host.Click("butNo");
		Engine.Step(80);
		Assert.Equal("Shop", Scene);
		Assert.Equal(ClassShopScroll.REMOVEADS, PlayerPrefs.GetString(ClassShopScroll.PREFS_NAME_OPEN));
	}

	[Fact]
	public void J13_QuitButtonAndBackKeyExitThroughTheBridge()
	{
		Launch();
		host.Click("butQuit");
		Assert.True(Play.Called("Android Activity.exitGame"));
		// Calls are cleared so the second exitGame call can only come from the back key.
		Engine.Calls.Clear();
		host.Run("back");
		Assert.True(Play.Called("Android Activity.exitGame"));
	}

	[Fact]
	public void J14_VideoMenuModeHidesAndShowsTheMenuButtons()
	{
		Launch();
		host.Click("butVideoMenu");
		Assert.False(Play.Shown("panelButtons"));
		Assert.False(Play.Shown("butPlayFree"));
		// Video mode hides the panel and the free-play button and makes the settings image fully
		// transparent; a second click restores alpha 1.
		Assert.Equal(0f, Host.Find("butSettings").GetComponent<Image>().color.a);
		host.Click("butVideoMenu");
		Assert.True(Play.Shown("panelButtons"));
		Assert.Equal(1f, Host.Find("butSettings").GetComponent<Image>().color.a);
	}

	[Fact]
	public void J15_PromoOverlayPausesOpensTheStorePageAndCloses()
	{
		Launch();
		host.Click("butPromo");
		Assert.True(Play.Shown("playFreeInMenu"));
		// The promo overlay sets timeScale to 0 and hides the menu buttons while it is open.
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Play.Shown("panelButtons"));
		host.Click("picPromo");
		Assert.Contains(Application.OpenedUrls, u => u.Contains("play.google.com"));
		// Back only starts the close animation. The overlay stays until the stopAfterClose message
		// arrives, which hides it, restores timeScale and shows the buttons again.
		host.Run("back");
		Assert.True(Play.Called("Animator.Play playFreeInMenu animCloseFreeInLevel"));
		host.Run("send playFreeInMenu stopAfterClose");
		Assert.False(Play.Shown("playFreeInMenu"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Play.Shown("panelButtons"));
	}

	[Fact]
	public void J16_StoryTweensInAPressFinishesItAndNextLoadsLevelOne()
	{
		Launch();
		host.Run("load Story");
		Engine.Step(10);
		// Ten frames in, the third story part is still moving toward (1,1,0); a tap on part 2 puts
		// it at its end position within 15 frames.
		Assert.NotEqual(new Vector3(1, 1, 0), Host.Find("partStory3").transform.position);
		host.Click("partStory2");
		Engine.Step(15);
		Assert.Equal(new Vector3(1, 1, 0), Host.Find("partStory3").transform.position);
		Engine.Step(150);
		host.Click("butNext");
		Engine.Step(60);
		// Next saves IsStoryWas = 1 and loads build index 1.
		Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.IsStoryWas));
		Assert.Equal(1, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void J45_SmallScreensGetLowImages()
	{
		Screen.width = 800;
		Screen.height = 480;
		Launch();
		Assert.Equal("nameGame_low", Host.Find("nameMenu").GetComponent<Image>().sprite.name);
		// getRealNameImageForDevice adds _low once, so a name that already ends in _low comes back
		// unchanged rather than doubled.
		Assert.Equal("sky_low", ClassGameManager.Instance.getRealNameImageForDevice("sky"));
		Assert.Equal("sky_low", ClassGameManager.Instance.getRealNameImageForDevice("sky_low"));
	}
}
