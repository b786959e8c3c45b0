/*
 * Plays level 5 through scripted hits, trigger entries and messages to check breakable pieces:
 * glass that cracks and then shatters into fading shards, pieces that don't break, trigger areas
 * that act on what enters them, and eggs that crack, break and react to disasters. Each test
 * asserts on what the scene shows, on sprite names, on recorded engine calls and on the egg
 * counters.
 */
using UnityEngine;
using Xunit;

public class BreakableTests : GameTest
{
	/// <summary>
	/// Reads the named object's sprite, so a piece with no sprite set gives null.
	/// </summary>
	static Sprite SpriteOf(string name) { return Host.Find(name).GetComponent<SpriteRenderer>().sprite; }

	[Fact]
	public void J37_GlassCracksThenShattersIntoShardsThatFadeOut()
	{
		StartLevel(5);
		host.Run("hit glass plank 0.5");
		Assert.Null(SpriteOf("glass"));
		host.Run("hit glass plank 1.2");
		Assert.Equal("glassCrack", SpriteOf("glass").name);
		// A second 1.2 hit straight after the first leaves the glass standing. Only after 60 more
		// frames does the same hit shatter it.
		host.Run("hit glass plank 1.2");
		Assert.True(Play.Shown("glass"));
		Engine.Step(60);
		host.Run("hit glass plank 1.2");
		Assert.False(Play.Shown("glass"));
		Assert.True(Play.Shown("oskolkiGlass(Clone)/oskolok1"));
		Engine.Step(150);
		Assert.False(Play.Shown("oskolkiGlass(Clone)"));
	}

	[Fact]
	public void J37_StoneMetalAndWallDoNotBreakAndAreasActOnWhatEntersThem()
	{
		StartLevel(5);
		foreach (string piece in new[] { "stone", "metal", "wall" }) host.Run("hit " + piece + " plank 10");
		Engine.Step(10);
		Assert.True(Play.Shown("stone") && Play.Shown("metal") && Play.Shown("wall"));
		host.Run("enter areaCrackGlass stone");
		Assert.Equal("glassCrack", SpriteOf("glass").name);
		host.Run("enter areaDestroyMaslo rock");
		Engine.Step(2);
		Assert.False(Play.Shown("maslo"));
		Assert.True(Play.Shown("fire(Clone)"));
		host.Run("stay areaStatic link");
		Assert.Equal(RigidbodyType2D.Static, Host.Find("link").GetComponent<Rigidbody2D>().bodyType);
		host.Run("enter areaDestroyPlank link");
		Engine.Step(2);
		Assert.False(Play.Shown("plank"));
	}

	[Fact]
	public void J38_BadEggCracksBreaksIntoShardsAndSlimeAndIsCounted()
	{
		StartLevel(5);
		host.Run("hit eggBad1 plank 0.8");
		Assert.True(Host.Find("eggBad1/eggTresch").GetComponent<SpriteRenderer>().enabled);
		Assert.True(Play.Called("AudioSource.Play treskEgg"));
		// The first 0.8 hit only cracks the egg and plays the crack sound; the broken count stays
		// 0 until the hit of 2.
		Assert.Equal(0, Egg.GetCountBroken());
		host.Run("hit eggBad1 plank 2");
		Engine.Step(10);
		Assert.False(Play.Shown("eggBad1"));
		Assert.True(Play.Shown("eggOsk(Clone)"));
		Assert.True(Play.Shown("eggSliz(Clone)"));
		Assert.Equal(1, Egg.GetCountBroken());
		Assert.Equal(1, Egg.CountAngryEggsOnLevel);
		host.Run("send eggSliz(Clone) stopAnimationAndDestroy");
		Assert.False(Play.Shown("eggSliz(Clone)"));
	}

	[Fact]
	public void J38_EggsIdleAreFrightenedByADisasterAskForHelpAndLaugh()
	{
		StartLevel(5);
		Engine.Step(200);
		Assert.True(Play.Called("Animator.Play eggGood eggAnimHelp"));
		host.Run("enter areaIspug eggBad2");
		Assert.True(Play.Called("Animator.Play eggBad2 eggAnimStrah"));
		host.Click("iconEpidem");
		Engine.Step(20);
		host.Click("eggBad1");
		Engine.Step(120);
		// The good egg's fright animation is checked 120 frames after the epidemic is set on
		// eggBad1.
		Assert.True(Play.Called("Animator.Play eggGood eggAnimStrah"));
		host.Run("hit eggBad2 plank 2");
		Engine.Step(400);
		Assert.True(Play.Called("Animator.Play eggGood eggAnimSmeh"));
		Assert.True(Play.Shown("sliderCompleteLevel(Clone)"));
	}
}
