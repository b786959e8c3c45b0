/*
 * Walks the level selector through a fresh profile and then a profile seeded in PlayerPrefs. The
 * fresh profile has level 1 current and level 2 locked. The seeded one has level 1 passed with 640
 * points, level 2 open and level 3 queued to unlock. It also counts interstitial requests across
 * repeat visits.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SelectorTests : GameTest
{
	/// <summary>
	/// Reads activeInHierarchy, so an icon state counts only if all its parents are active too.
	/// </summary>
	static bool Active(string path) { return Host.Find(path).activeInHierarchy; }

	[Fact]
	public void J17_SelectorShowsProgressPlaysTheUnlockOnceOpensLevelsAndAsksForAnInterstitialEveryThirdVisit()
	{
		Launch();
		host.Click("butPlay");
		Engine.Step(60);
		Assert.True(Active("icon1/picCurrent"));
		Assert.True(Active("icon2/picClose"));
		// Clicking a locked icon leaves the selector in place.
		host.Click("icon2");
		Engine.Step(60);
		Assert.Equal("Selector", Scene);
		host.Run("back");
		Engine.Step(60);
		Assert.Equal("Menu", Scene);

		PlayerPrefs.SetInt(ClassIconLevel.PassedLevel + 1, 1);
		PlayerPrefs.SetInt(ClassIconLevel.NoSkipLevel + 1, 1);
		PlayerPrefs.SetInt(ClassScores.LEVEL_SCORES + 1, 640);
		PlayerPrefs.SetInt(ClassIconLevel.OpenLevel + 2, 1);
		// NumLevelReadyForOpen = 3 queues level 3. The visit plays the salute and resets the key
		// to 0, so the unlock plays once.
		PlayerPrefs.SetInt(ClassIconLevel.NumLevelReadyForOpen, 3);
		Engine.Calls.Clear();
		host.Click("butPlay");
		Engine.Step(120);
		Assert.True(Active("icon1/picPassed"));
		Assert.Equal("640", Host.Find("icon1/textscores").GetComponent<UnityEngine.UI.Text>().text);
		Assert.Equal("640", Host.Find("but_score/textTimer").GetComponent<UnityEngine.UI.Text>().text);
		Assert.True(Active("icon2/picOpen"));
		Assert.NotNull(Host.Find("openLevelSalute(Clone)"));
		Assert.True(Active("icon3/picCurrent"));
		Assert.Equal(0, PlayerPrefs.GetInt(ClassIconLevel.NumLevelReadyForOpen));

		// Two more loads make three visits since the clear, and exactly one interstitial load
		// request is expected across them.
		for (int visit = 0; visit < 2; visit++) { host.Run("load Selector"); Engine.Step(5); }
		Assert.Equal(1, Engine.Calls.Count(c => c == "Android Activity.loadInterstitialAd(0)"));
		host.Click("icon3");
		Engine.Step(60);
		// Opening icon 3 loads build index 3 and sets ClassLevelController.NumLevel to match.
		Assert.Equal(3, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(3, ClassLevelController.NumLevel);
	}
}
