/*
 * Plays level 8 to check the ground disasters. Tectonic shift and tectonic lift drag a ghost copy
 * (tempGround) and then slide the ground to it. The landslide knife splits the ground where it is
 * released, and the earthquake shakes the pressed ground. Positions are read from transforms and
 * compared to a few decimal places.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GroundTests : GameTest
{
	static Vector3 At(string name) { return Host.Find(name).transform.position; }

	[Fact]
	public void J26_TectonicShiftGhostFollowsTheDragAndTheGroundSlidesThere()
	{
		StartLevel(8);
		host.Click("iconTectonic");
		Engine.Step(5);
		host.Run("down groundShift");
		host.Run("drag 0.05 0");
		host.Run("up");
		Engine.Step(5);
		// A 0.05 drag leaves the ground at x -3 and keeps the finger hint shown; the next press on
		// the ground hides the hint.
		Assert.Equal(-3f, At("groundShift").x, 3);
		Assert.True(Play.Shown("fingerMoveGround"));
		host.Run("down groundShift");
		Assert.False(Play.Shown("fingerMoveGround"));
		host.Run("drag 1 0.5");
		Engine.Step(2);
		// From the ground at (-3, -0.25), a drag of (1, 0.5) puts the ghost at (-2, -0.25), so the
		// shift follows x only.
		Assert.Equal(-2f, At("tempGround").x, 2);
		Assert.Equal(-0.25f, At("tempGround").y, 3);
		Assert.True(Host.Find("tempGround").transform.childCount > 0);
		// Dragged past the rock (left side at x 5.5), the 2-wide ghost stops 0.05 short of it.
		host.Run("drag 11 0");
		Engine.Step(2);
		Assert.Equal(4.45f, At("tempGround").x, 2);
		host.Run("up");
		Assert.False(Play.Shown("tempGround"));
		Assert.Equal(1, PlayerPrefs.GetInt(ClassAchievements.USE_TECTONIC_H));
		Engine.Step(600);
		// After 600 frames the ground rests at x 4.4, which is 0.05 short of the ghost's 4.45, and
		// the spent icon is gone.
		Assert.Equal(4.4f, At("groundShift").x, 2);
		Assert.False(Play.Shown("iconTectonic"));
	}

	[Fact]
	public void J26_TheFingerShowsTheDragWithoutMovingTheGround()
	{
		StartLevel(8);
		host.Click("iconTectonic");
		Engine.Step(5);
		Assert.True(Play.Shown("fingerMoveGround"));
		host.Run("send fingerMoveGround startMove");
		Assert.True(Play.Shown("tempGround"));
		Engine.Step(40);
		Assert.Equal(-1.5f, At("fingerMoveGround").x, 1);
		// The finger's two end messages remove the ghost and leave both the ground and the finger
		// at x -3.
		host.Run("send fingerMoveGround animFingerHasUp");
		host.Run("send fingerMoveGround animFingerEnded");
		Assert.False(Play.Shown("tempGround"));
		Assert.Equal(-3f, At("groundShift").x, 3);
		Assert.Equal(-3f, At("fingerMoveGround").x, 3);
	}

	[Fact]
	public void J27_TectonicLiftMovesTheGroundUpOrDownToTheGroundBelow()
	{
		StartLevel(8);
		host.Click("iconTectonicUp");
		Engine.Step(5);
		host.Run("down groundShift");
		host.Run("drag 0.3 1");
		Engine.Step(2);
		// The lift follows y only: a drag of (0.3, 1) moves the ghost from y -0.25 to 0.75 and
		// leaves x at -3.
		Assert.Equal(0.75f, At("tempGround").y, 2);
		Assert.Equal(-3f, At("tempGround").x, 3);
		host.Run("up");
		Engine.Step(120);
		Assert.InRange(At("groundShift").y, 0.6f, 0.8f);
		// Lowered, the 0.5-high ghost stops 0.05 above the ground below (top at y -2), the ground 0.05 short of the ghost.
		host.Run("load 8");
		Engine.Step(60);
		host.Click("iconTectonicUp");
		Engine.Step(5);
		host.Run("down groundShift");
		host.Run("drag 0 -4");
		Engine.Step(2);
		Assert.Equal(-1.7f, At("tempGround").y, 2);
		host.Run("up");
		Engine.Step(150);
		Assert.Equal(-1.65f, At("groundShift").y, 2);
	}

	[Fact]
	public void J28_LandslideKnifeFollowsTheGroundAndTheReleaseSplitsIt()
	{
		StartLevel(8);
		host.Click("iconLand");
		Engine.Step(5);
		host.Run("down ground");
		Assert.True(Host.Find("nozh(Clone)").GetComponent<Renderer>().enabled);
		// Measured while shown: the knife (1 high) takes the 1-high ground's height.
		Assert.Equal(1f, Host.Find("nozh(Clone)").transform.localScale.y, 3);
		host.Run("drag 1 0");
		Engine.Step(20);
		Assert.Equal(1f, At("nozh(Clone)").x, 1);
		host.Run("up");
		Engine.Step(60);
		Assert.Equal(1, PlayerPrefs.GetInt(ClassAchievements.USE_LANDSLIDE));
		// The 10-wide ground is cut where the press rests (x 1), less the knife's half-width (0.5) on each side.
		float[] pieces = Object.FindObjectsOfType<ClassGround>().Where(g => g.name == "groundPiece(Clone)").Select(g => g.transform.position.x).OrderBy(x => x).ToArray();
		Assert.Equal(new[] { -2.25f, 3.25f }, pieces.Select(x => (float)System.Math.Round(x, 2)));
	}

	[Fact]
	public void J29_EarthquakeShakesThePressedGroundUntilItIsOver()
	{
		StartLevel(8);
		host.Click("iconSeisma");
		Engine.Step(5);
		host.Run("down groundShift");
		host.Run("up");
		bool moved = false;
		// Each of 30 frames is compared with the resting place (-3, -0.25, 0); a single differing
		// frame is enough to pass.
		for (int i = 0; i < 30; i++) { Engine.Step(); moved |= At("groundShift") != new Vector3(-3, -0.25f, 0); }
		Assert.True(moved);
		Engine.Step(1500);
		// After 1500 more frames the ground is back exactly at rest, and the icon has been used
		// up.
		Assert.Equal(new Vector3(-3, -0.25f, 0), At("groundShift"));
		Assert.False(Play.Shown("iconSeisma"));
	}
}
