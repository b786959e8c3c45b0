/*
 * Plays levels through the host's load command to check the level flow: the state at start, icon
 * selection, the epidemic and the score, winning and losing, pause, the rewarded skip,
 * achievements and leaderboards, and the back key. WinLevel builds on the epidemic helper: it
 * first breaks eggBad1 with the epidemic, then hits eggBad2 with strength 2. The asserts then
 * treat the result as a win. They read scene names, build indices, PlayerPrefs keys and recorded
 * engine calls.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
	static string TextOf(string name) { return Host.Find(name).GetComponent<Text>().text; }
	/// <summary>
	/// Build index of the loaded scene, used to tell a reload of level 3 from a move to another
	/// scene.
	/// </summary>
	static int BuildIndex { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex; } }

	/// <summary>Infects the first bad egg with the epidemic and waits until it has broken.</summary>
	void BreakFirstBadEggWithEpidemic()
	{
		host.Click("iconEpidem");
		Engine.Step(20);
		host.Click("eggBad1");
		Engine.Step(320);
	}

	void WinLevel()
	{
		BreakFirstBadEggWithEpidemic();
		host.Run("hit eggBad2 plank 2");
		Engine.Step(150);
	}

	[Fact]
	public void J24_LevelStartsWithMusicSortedIconsBannerHintAndSleepingBodies()
	{
		StartLevel(4);
		Assert.True(Play.Called("AudioSource.Play musGame"));
		// The icons sit in a row, with iconEpidem2 to the left of iconEpidem at the same height,
		// and the hint sits on iconEpidem2.
		Assert.True(Host.Find("iconEpidem2").transform.position.x < Host.Find("iconEpidem").transform.position.x);
		Assert.Equal(Host.Find("iconEpidem2").transform.position.y, Host.Find("iconEpidem").transform.position.y, 3);
		Assert.Equal("L-4", TextOf("numLevel/textLevel"));
		Assert.Equal("L-4", TextOf("levelMenu(Clone)/Canvas/textLevel"));
		Assert.Equal(Host.Find("iconEpidem2").transform.position, Host.Find("hint").transform.position);
		Assert.True(Host.Find("eggBad1").GetComponent<Rigidbody2D>().IsSleeping());
		Assert.Equal(4, PlayerPrefs.GetInt(ClassIconLevel.NumCurrentLevel));
	}

	[Fact]
	public void J25_TappingAnIconSelectsItShowsItsNameAndTappingAgainUnselects()
	{
		StartLevel(2);
		host.Click("iconEpidem");
		Assert.True(Host.Find("iconEpidem/picObvodka").activeInHierarchy);
		Assert.Equal("疫情", TextOf("textDisaster"));
		// Selecting another icon moves the outline (picObvodka) to that icon and clears it from
		// the first.
		host.Click("iconEpidem2");
		Engine.Step(5);
		Assert.False(Host.Find("iconEpidem/picObvodka").activeInHierarchy);
		Assert.True(Host.Find("iconEpidem2/picObvodka").activeInHierarchy);
		host.Click("iconEpidem2");
		Assert.False(Host.Find("iconEpidem2/picObvodka").activeInHierarchy);
		Assert.False(Host.Find("textDisaster").GetComponent<Text>().enabled);
	}

	[Fact]
	public void J34_J43_EpidemicBreaksTheTappedEggWakesBodiesAndStartsTheScore()
	{
		StartLevel(1);
		host.Click("iconEpidem");
		Engine.Step(20);
		host.Click("eggBad1");
		Assert.False(Host.Find("eggBad2").GetComponent<Rigidbody2D>().IsSleeping());
		Assert.NotNull(Host.Find("areaEpidem(Clone)"));
		Assert.False(Play.Shown("iconEpidem"));
		Engine.Step(100);
		// The score text falls below 1000 within 100 frames of the epidemic starting.
		Assert.True(int.Parse(TextOf("textScores")) < 1000);
		host.Run("stay areaEpidem(Clone) eggBad2");
		Engine.Step(200);
		Assert.False(Play.Shown("eggBad1"));
		Assert.Equal(1, Egg.GetCountBroken());
		Assert.True(Host.Find("eggBad2").GetComponent<Egg>().isInEpidemArea);
		Engine.Step(300);
		// eggBad2, standing in the epidemic area, breaks 300 frames later. With both bad eggs
		// broken, level 1 is marked passed.
		Assert.Equal(2, Egg.GetCountBroken());
		Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + 1));
	}

	[Fact]
	public void J39_J43_LastBadEggWinsKeepsTheBestScoreAndOpensTheNextLevel()
	{
		// A stored best of 999 is still 999 after this win. Once the best is set to 10, the next
		// win stores a score between 900 and 1000.
		PlayerPrefs.SetInt(ClassScores.LEVEL_SCORES + 3, 999);
		StartLevel(3);
		WinLevel();
		Assert.Equal(Vector3.zero, Host.Find("sliderCompleteLevel(Clone)/PanelMove").transform.position);
		Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + 3));
		// Winning level 3 marks it passed and stores 4 as the next level ready to open.
		Assert.Equal(4, PlayerPrefs.GetInt(ClassIconLevel.NumLevelReadyForOpen));
		Assert.Equal(999, ClassScores.GetScores(3));
		// Next on the complete slider goes to the Selector scene, unlike Next in the pause menu,
		// which loads Level_4.
		host.Click("butNext");
		Engine.Step(60);
		Assert.Equal("Selector", Scene);

		PlayerPrefs.SetInt(ClassScores.LEVEL_SCORES + 3, 10);
		host.Run("load 3");
		Engine.Step(60);
		WinLevel();
		int best = ClassScores.GetScores(3);
		Assert.True(best > 900 && best < 1000);
		// The total equals level 3's best, so no other level adds to the total in this test.
		Assert.Equal(best + 0, ClassScores.GetTotalScores());
		host.Click("butSelector");
		Engine.Step(60);
		Assert.Equal("Selector", Scene);

		host.Run("load 3");
		Engine.Step(60);
		WinLevel();
		host.Click("sliderCompleteLevel(Clone)/PanelMove/butWardrobe");
		Engine.Step(60);
		Assert.Equal("Shop", Scene);
		Assert.Equal(ClassShopScroll.WARDROBE, PlayerPrefs.GetString(ClassShopScroll.PREFS_NAME_OPEN));
	}

	[Fact]
	public void J40_BreakingAGoodEggLosesAndItsMessageResetsTheLevel()
	{
		StartLevel(3);
		// CountReset is read after loading, so the reload after losing shows up as exactly one
		// more reset.
		int resets = ClassLevelController.CountReset;
		Engine.Step(20);
		host.Run("hit eggGood plank 2");
		Engine.Step(250);
		Assert.True(Play.Called("AudioSource.Play levelLose"));
		Assert.True(Host.Find("picNoBreakGood").activeInHierarchy);
		host.Click("sliderYesNo(Clone)/Canvas/PanelMove/butOk");
		Engine.Step(90);
		Assert.Equal(3, BuildIndex);
		Assert.True(Play.Shown("eggGood"));
		Assert.Equal(resets + 1, ClassLevelController.CountReset);
	}

	[Fact]
	public void J40_DisastersSpentWithBadEggsLeftLosesAndResets()
	{
		StartLevel(3);
		BreakFirstBadEggWithEpidemic();
		// Clearing the recorded calls means the levelFail check below sees only calls made after
		// the epidemic.
		Engine.Calls.Clear();
		Engine.Step(400);
		Assert.True(Play.Called("AudioSource.Play levelFail"));
		Engine.Step(300);
		// eggBad1, broken earlier, is shown again 700 frames on, and level 3 is still not passed.
		Assert.True(Play.Shown("eggBad1"));
		Assert.Equal(0, PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + 3));
	}

	[Fact]
	public void J41_PauseStopsTimeAndItsButtonsResumeRestartAndLeave()
	{
		StartLevel(3);
		host.Click("butPause");
		Engine.Step(60);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Host.Find("levelController").GetComponent<ClassLevelController>().isPause);
		host.Click("sliderPause(Clone)/PanelMove/butClose");
		Engine.Step(60);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Host.Find("levelController").GetComponent<ClassLevelController>().isPause);
		// Each button is tried from a fresh, paused load of level 3. The loop ends with
		// butWardrobe, and the shop tab checked after the loop is the one that button stored.
		foreach (string button in new[] { "butReset", "butNext", "butSelector", "butCoins", "butWardrobe" })
		{
			host.Run("load 3");
			Engine.Step(60);
			host.Click("butPause");
			Engine.Step(60);
			host.Click("sliderPause(Clone)/PanelMove/" + button);
			Engine.Step(60);
			// Reset reloads Level_3 and Next loads Level_4; Selector goes to the Selector scene,
			// and Coins and Wardrobe both open Shop. Every exit leaves time running at scale 1.
			string expected = button == "butReset" ? "Level_3" : button == "butNext" ? "Level_4" : button == "butSelector" ? "Selector" : "Shop";
			Assert.Equal(expected, Scene);
			Assert.Equal(1f, Time.timeScale);
		}
		Assert.Equal(ClassShopScroll.WARDROBE, PlayerPrefs.GetString(ClassShopScroll.PREFS_NAME_OPEN));
	}

	[Fact]
	public void J42_J11_SkipAfterTheRewardedAdWinsTheLevelOnceRemembered()
	{
		StartLevel(3);
		host.Click("butSkip");
		Assert.True(Play.Called("Android Activity.loadRewardVideoAd(1)"));
		Assert.Equal(0, PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + 3));
		// The reward answer is sent by name with argument 1. It marks the level passed while
		// NoSkipLevel and the level's score both stay 0.
		host.Run("send adMobeReward(Clone) OnShowAdSuccess 1");
		Engine.Step(60);
		Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + 3));
		Assert.Equal(0, PlayerPrefs.GetInt(ClassIconLevel.NoSkipLevel + 3));
		Assert.Equal(0, ClassScores.GetScores(3));
		Assert.Equal(1, PlayerPrefs.GetInt(ClassAchievements.SKIP_LEVEL));
		Assert.True(Play.Shown("sliderCompleteLevel(Clone)"));
		host.Click("butNext");
		Engine.Step(60);
		Assert.Equal("Selector", Scene);
	}

	[Fact]
	public void J11_AchievementsUnlockOnceAndSignedInScoresReachTheLeaderboards()
	{
		// With sign-in answered yes before authentication, the win below is reported to Social.
		PlayGamesLocalUser.AnswerSignIn = true;
		Social.localUser.Authenticate(ok => { });
		StartLevel(10);
		WinLevel();
		Assert.Equal(1, PlayerPrefs.GetInt(ClassAchievements.BIT_10_LEVELS));
		Assert.True(Play.Called("Social.ReportProgress " + ClassAchievements.BIT_10_LEVELS));
		// The egg leaderboard is sent 2 after WinLevel's two breaks, and the time leaderboard is
		// sent the total score.
		Assert.True(Play.Called("Social.ReportScore 2 " + ClassAchievements.HIGHSCORES_EGG));
		Assert.True(Play.Called("Social.ReportScore " + ClassScores.GetTotalScores() + " " + ClassAchievements.HIGHSCORES_TIMER));
		Engine.Calls.Clear();
		// Unlocking an achievement that is already stored sends no second ReportProgress.
		ClassAchievements.MakeAchiByName(ClassAchievements.BIT_10_LEVELS);
		Assert.False(Play.Called("Social.ReportProgress"));
		host.Click("butSelector");
		Engine.Step(60);
		host.Click("but_score");
		Assert.True(Play.Called("PlayGamesPlatform.SetDefaultLeaderboardForUI " + ClassAchievements.HIGHSCORES_TIMER));
		host.Click("but_broken");
		Assert.True(Play.Called("PlayGamesPlatform.SetDefaultLeaderboardForUI " + ClassAchievements.HIGHSCORES_EGG));
	}

	[Fact]
	public void J44_BackKeyPausesTheLevelClosesThePopupAndResetsFromTheCompleteSlider()
	{
		StartLevel(3);
		host.Run("back");
		Engine.Step(60);
		Assert.True(Play.Shown("sliderPause(Clone)"));
		host.Run("back");
		Engine.Step(60);
		Assert.False(Play.Shown("sliderPause(Clone)"));
		Assert.Equal(1f, Time.timeScale);
		WinLevel();
		int resets = ClassLevelController.CountReset;
		// On the complete slider the back key reloads the level, which counts as one more reset.
		host.Run("back");
		Engine.Step(60);
		Assert.Equal(3, BuildIndex);
		Assert.Equal(resets + 1, ClassLevelController.CountReset);
		host.Run("load Shop");
		Engine.Step(60);
		// In the shop the back key leaves the scene as it is.
		host.Run("back");
		Engine.Step(60);
		Assert.Equal("Shop", Scene);
	}

	[Fact]
	public void CompleteSliderCoinsButtonGoesToTheShopAfterTheVideoPaysOrFails()
	{
		StartLevel(1);
		foreach (string answer in new[] { "OnShowAdSuccess", "OnShowAdFail" })
		{
			host.Run("load 1");
			Engine.Step(60);
			WinLevel();
			host.Click("butCoins");
			Engine.Step(30);
			Assert.True(Play.Called("Android Activity.loadRewardVideoAd(1)"));
			host.Run("send adMobeReward(Clone) " + answer + " 1");
			Engine.Step(120);
			Assert.Equal("Shop", Scene);
			// Either answer to the video ends in the shop with 1000 coins stored.
			Assert.Equal(1000, PlayerPrefs.GetInt(ClassCoins.SAVE_COINS));
		}
	}
}
