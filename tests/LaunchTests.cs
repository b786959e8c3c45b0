/*
 * Checks the launch: saved sound settings, the fade into the menu, the launch counter and the kids
 * edition's first opening. EventHubTests checks the order in which NotificationCenter runs its
 * callbacks and how it removes them.
 */
using UnityEngine;
using Xunit;

public class LaunchTests : GameTest
{
	[Fact]
	public void J01_LaunchAppliesSavedSoundFadesIntoMenuAndCountsLaunches()
	{
		PlayerPrefs.SetInt(ClassButMusic.MUSIC_IDSAVE, 1);
		PlayerPrefs.SetInt(ClassPreloader.COUNT_GAME_LOADED, 4);
		host.Start();
		Assert.Contains("AudioMixer.SetFloat musicValume -80", Engine.Calls);
		Assert.Contains("AudioMixer.SetFloat soundsValume 1", Engine.Calls);
		// The saved launch count of 4 becomes 5 when the game starts.
		Assert.Equal(5, ClassPreloader.GetCountGameLoaded());
		Engine.Step(5);
		Assert.Equal("Menu", Scene);
		Assert.True(ClassFade.Fading);
		Assert.Equal(1f, Host.Find("picBlack").GetComponent<CanvasRenderer>().GetAlpha());
		Engine.Step(30);
		Assert.False(ClassFade.Fading);
		Assert.False(Host.Find("picBlack").activeInHierarchy);
	}

	[Fact]
	public void KidsEditionOpensEveryLevelOnItsFirstLaunchOnly()
	{
		ClassFlags.IsKids = true;
		try
		{
			Launch();
			Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.OpenLevel + ClassFlags.CountLevels));
			Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + 2));
			Assert.True(ClassFlags.IsEasyLevels);
			PlayerPrefs.SetInt(ClassIconLevel.PassedLevel + 2, 0);
			Engine.Reset();
			// With IS_GAME_WAS_LOADED set, the second launch doesn't mark level 2 as passed again.
			PlayerPrefs.SetInt(ClassPreloader.IS_GAME_WAS_LOADED, 1);
			Launch();
			Assert.Equal(0, PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + 2));
		}
		finally { ClassFlags.IsKids = false; ClassFlags.IsEasyLevels = false; }
	}
}

public class EventHubTests : GameTest
{
	readonly System.Collections.Generic.List<string> heard = new System.Collections.Generic.List<string>();
	/// <summary>
	/// Removes Second while E is being dispatched; the test expects Second not to run in that same
	/// dispatch.
	/// </summary>
	void First(Object sender) { heard.Add("first"); NotificationCenter.getI.removeCallback("E", new NotificationCenter.callback(Second)); }
	void Second(Object sender) { heard.Add("second"); }

	[Fact]
	public void CallbacksRunInOrderAndOneRemovedDuringDispatchIsSkipped()
	{
		NotificationCenter.getI.removeCallback("E", Second);
		NotificationCenter.getI.addCallback("E", First);
		NotificationCenter.getI.addCallback("E", Second);
		NotificationCenter.getI.postNotification("E", null);
		Assert.Equal(new[] { "first" }, heard);
		// A new delegate for First removes the one added earlier, so the next post reaches no
		// callback.
		NotificationCenter.getI.removeCallback("E", new NotificationCenter.callback(First));
		NotificationCenter.getI.postNotification("E", null);
		Assert.Single(heard);
	}
}
