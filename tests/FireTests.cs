/*
 * Plays level 6 to check the fire disasters: the ball lightning that flies to the press, the
 * dynamite fuse and its blast, and fire that burns and spreads through wood until water puts it
 * out. The engine is stepped frame by frame, and messages such as OnMiddleAnimation and
 * stopAnimate are sent by name to move each blast on.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FireTests : GameTest
{
	[Fact]
	public void J33_BallLightningFliesToThePressAndItsBlastBreaksWhatIsNear()
	{
		StartLevel(6);
		host.Click("iconBall");
		Engine.Step(40);
		Assert.True(Play.Shown("fireball(Clone)"));
		Assert.True(Play.Shown("fingerFireball"));
		Engine.Step(150);
		Assert.True(Play.Called("Animator.Play eggGood eggAnimStrah"));
		// A press and release on eggBad2 sets the ball off. The finger hint goes away, and the
		// fireball achievement is stored as 1.
		host.Run("down eggBad2");
		host.Run("up");
		Assert.False(Play.Shown("fingerFireball"));
		Assert.Equal(1, PlayerPrefs.GetInt(ClassAchievements.USE_FIREBALL));
		Engine.Step(60);
		Assert.False(Play.Shown("fireball(Clone)"));
		Assert.False(Play.Shown("iconBall"));
		// The blast acts through boom(Clone), which this test enters after the blow has received
		// OnMiddleAnimation.
		host.Run("send blow(Clone) OnMiddleAnimation");
		host.Run("enter boom(Clone) eggBad2");
		Engine.Step(5);
		Assert.False(Play.Shown("eggBad2"));
		Assert.Equal(1, Egg.GetCountBroken());
		host.Run("send blow(Clone) stopAnimate");
		Assert.False(Play.Shown("blow(Clone)"));
	}

	[Fact]
	public void J33_DeselectingBeforeThePressRemovesTheBall()
	{
		StartLevel(6);
		host.Click("iconBall");
		Engine.Step(40);
		host.Click("iconBall");
		Engine.Step(5);
		Assert.False(Play.Shown("fireball(Clone)"));
		Assert.True(Play.Shown("iconBall"));
		Assert.False(Play.Shown("blow(Clone)"));
		// The finger never moved, so selecting again shows it where it was placed.
		host.Click("iconBall");
		Assert.Equal(new Vector3(0, 1, 0), Host.Find("fingerFireball").transform.position);
	}

	[Fact]
	public void J35_DynamiteFuseCountsDownThenItsBlastPushesAndBreaks()
	{
		StartLevel(6);
		host.Run("hit dynamite plank 1");
		Text timer = Host.Find("textTimer").GetComponent<Text>();
		// The fuse shows 3 right after the hit and 2 within 22 frames. By 82 frames in all, the
		// blow is shown and the timer text is switched off.
		Assert.Equal("3", timer.text);
		Engine.Step(22);
		Assert.Equal("2", timer.text);
		Engine.Step(60);
		Assert.True(Play.Shown("blow(Clone)"));
		Assert.False(timer.enabled);
		host.Run("send blow(Clone) OnMiddleAnimation");
		Assert.False(Play.Shown("dynamite"));
		// The dynamite's boom has 8 child parts. The loop below sends stopAnimate to each of them,
		// and the boom is gone 2 frames later.
		Assert.Equal(8, Host.Find("boom(Clone)").transform.childCount);
		host.Run("enter boom(Clone) eggBad1 stoneOnBlow");
		Engine.Step(5);
		Assert.False(Play.Shown("eggBad1"));
		Assert.True(Play.Called("Rigidbody2D.AddForce stoneOnBlow"));
		foreach (Transform part in Host.Find("boom(Clone)").transform) part.SendMessage("stopAnimate");
		Engine.Step(2);
		Assert.False(Play.Shown("boom(Clone)"));
	}

	[Fact]
	public void J35_J36_FireBlastSetsOffDynamiteAtOnceAndBurnsWoodThatSpreadsAndCrumbles()
	{
		StartLevel(6);
		host.Run("enter flyingFire ground");
		Assert.True(Play.Shown("fireBlow(Clone)"));
		host.Run("stay fireBlow(Clone) dynamite");
		Assert.True(Play.Shown("blow(Clone)"));
		host.Run("stay fireBlow(Clone) wood1");
		ClassWood wood1 = Host.Find("wood1").GetComponent<ClassWood>();
		Assert.True(wood1.isFireing);
		Assert.True(ClassWood.GetIsFireingExists());
		Engine.Step(100);
		// Fire spreads from wood1 to wood2 within 100 frames, and wood1 has burnt away 300 frames
		// after that.
		Assert.True(Host.Find("wood2").GetComponent<ClassWood>().isFireing);
		Engine.Step(300);
		Assert.False(Play.Shown("wood1"));
		host.Run("enter triggerWater fire");
		Engine.Step(100);
		Assert.False(Play.Shown("fire"));
	}

	[Fact]
	public void J36_FireBurnsWhatStaysInIt()
	{
		StartLevel(6);
		// A stay with the extra argument 99 leaves the wood unlit, while a plain stay sets it
		// burning.
		host.Run("stay fire wood1 99");
		Assert.False(Host.Find("wood1").GetComponent<ClassWood>().isFireing);
		host.Run("stay fire wood1");
		Assert.True(Host.Find("wood1").GetComponent<ClassWood>().isFireing);
		// Put out in water and lit again, the flame climbs back to its full rate (10 + 30).
		host.Run("send wood1 inWaterEnter");
		Engine.Step(40);
		host.Run("send wood1 inWaterExit");
		host.Run("enter flyingFire ground");
		host.Run("stay fireBlow(Clone) wood1");
		Engine.Step(40);
		Assert.True(Host.Find("wood1/particleFire").GetComponent<ParticleSystem>().emission.rate.constant >= 40);
	}
}
