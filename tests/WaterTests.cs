/*
 * Plays level 7 with three weather powers: flood, hail and bees. Collisions and trigger contacts
 * are scripted through host.Run commands such as enter, stay and hit. Long Engine.Step runs let
 * the timed effects rise, count down or end before their final state is checked.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WaterTests : GameTest
{
	[Fact]
	public void J30_FloodRisesDrownsTheLowEggsPutsOutFireFallsAndWins()
	{
		StartLevel(7);
		// The rock entering areaDestroyMaslo and fire staying on woodWater set the wood burning,
		// so the flood can be shown to put it out.
		host.Run("enter areaDestroyMaslo rock");
		host.Run("stay fire(Clone) woodWater 100");
		Assert.True(Host.Find("woodWater").GetComponent<ClassWood>().isFireing);
		host.Click("iconFlood");
		Assert.True(Play.Shown("waterLine(Clone)"));
		// Tapping the ground places the flood, removes its guide line and sets the USE_FLOOD key
		// to 1.
		host.Click("ground");
		Engine.Step(5);
		Assert.False(Play.Shown("waterLine(Clone)"));
		Assert.Equal(1, PlayerPrefs.GetInt(ClassAchievements.USE_FLOOD));
		host.Run("enter water(Clone) woodWater");
		Assert.False(Host.Find("woodWater").GetComponent<ClassWood>().isFireing);
		float low = Host.Find("water(Clone)").transform.position.y;
		// Over 420 frames the water rises more than 3 units and drowns two eggs; over the next 80
		// it falls and the icon outline goes off.
		Engine.Step(420);
		float high = Host.Find("water(Clone)").transform.position.y;
		Assert.True(high > low + 3);
		Assert.Equal(2, Egg.GetCountBroken());
		Engine.Step(80);
		Assert.True(Host.Find("water(Clone)").transform.position.y < high);
		Assert.False(Host.Find("iconFlood/picObvodka").activeInHierarchy);
		Engine.Step(100);
		Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + 7));
	}

	[Fact]
	public void J31_HailFallsWithThunderCountsDownAndBreaksHitEggs()
	{
		StartLevel(7);
		host.Click("iconHail");
		Assert.True(Play.Shown("objOblGradd(Clone)"));
		// The hail timer starts at 10, and placing the hail plays thunder.
		Assert.Equal("10", Host.Find("iconHailTimerW").GetComponent<Text>().text);
		host.Click("ground");
		Engine.Step(5);
		Assert.True(Play.Called("AudioSource.Play grom_0"));
		Engine.Step(100);
		Assert.True(Play.Shown("grad(Clone)"));
		Assert.True(int.Parse(Host.Find("iconHailTimerW").GetComponent<Text>().text) < 10);
		GameObject egg = Host.Find("eggBad1");
		ClassGrad[] stones = Object.FindObjectsOfType<ClassGrad>();
		// A first stone hit only starts the crack, and a hit from a second stone breaks eggBad1.
		host.Hit(egg, stones[stones.Length - 1].gameObject, 1);
		Assert.True(egg.GetComponent<Egg>().isCrakStart);
		host.Hit(egg, stones[stones.Length - 2].gameObject, 1);
		Engine.Step(10);
		Assert.False(Play.Shown("eggBad1"));
		// After 1000 frames the timer reads 0 and the hail icon is gone.
		Engine.Step(1000);
		Assert.Equal("0", Host.Find("iconHailTimerW").GetComponent<Text>().text);
		Assert.False(Play.Shown("iconHail"));
	}

	[Fact]
	public void J32_BeesAttackTheTappedEggThenTheNearestAndTheSwarmEnds()
	{
		StartLevel(7);
		host.Run("enter areaDestroyMaslo rock");
		host.Click("iconBee");
		Engine.Step(60);
		GameObject hive = Host.Find("uley(Clone)");
		Assert.True(hive.transform.position.y < 4f);
		host.Click("eggBad1");
		// The first bee aims at the tapped egg; after twelve 0.1 hits it is gone, and bee2 then
		// aims at eggGood.
		Assert.Equal(Host.Find("eggBad1"), Host.Find("bee1").GetComponent<ClassBee>().curAim);
		for (int i = 0; i < 12; i++) { host.Run("hit bee1 eggBad1 0.1"); Engine.Step(); }
		Engine.Step(10);
		Assert.False(Play.Shown("eggBad1"));
		Assert.Equal(Host.Find("eggGood"), Host.Find("bee2").GetComponent<ClassBee>().curAim);
		// After fire touches bee3 and 600 frames pass, bee1 and the bee icon are no longer shown.
		host.Run("stay fire(Clone) bee3");
		Engine.Step(600);
		Assert.False(Play.Shown("uley(Clone)/bee1"));
		Assert.False(Play.Shown("iconBee"));
	}
}
