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
		Assert.Equal(-3f, At("groundShift").x, 3);
		Assert.True(Play.Shown("fingerMoveGround"));
		host.Run("down groundShift");
		Assert.False(Play.Shown("fingerMoveGround"));
		host.Run("drag 1 0.5");
		Engine.Step(2);
		Assert.Equal(-2f, At("tempGround").x, 2);
		Assert.Equal(0f, At("tempGround").y, 3);
		Assert.True(Host.Find("tempGround").transform.childCount > 0);
		host.Run("up");
		Assert.False(Play.Shown("tempGround"));
		Assert.Equal(1, PlayerPrefs.GetInt(ClassAchievements.USE_TECTONIC_H));
		Engine.Step(120);
		Assert.Equal(-2f, At("groundShift").x, 1);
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
		host.Run("send fingerMoveGround animFingerHasUp");
		host.Run("send fingerMoveGround animFingerEnded");
		Assert.False(Play.Shown("tempGround"));
		Assert.Equal(-3f, At("groundShift").x, 3);
		Assert.Equal(-3f, At("fingerMoveGround").x, 3);
	}

	[Fact]
	public void J27_TectonicLiftMovesTheGroundUp()
	{
		StartLevel(8);
		host.Click("iconTectonicUp");
		Engine.Step(5);
		host.Run("down groundShift");
		host.Run("drag 0.3 1");
		Engine.Step(2);
		Assert.Equal(1f, At("tempGround").y, 2);
		Assert.Equal(-3f, At("tempGround").x, 3);
		host.Run("up");
		Engine.Step(120);
		Assert.InRange(At("groundShift").y, 0.85f, 1.05f);
	}

	[Fact]
	public void J28_LandslideKnifeFollowsTheGroundAndTheReleaseSplitsIt()
	{
		StartLevel(8);
		host.Click("iconLand");
		Engine.Step(5);
		host.Run("down ground");
		Assert.True(Host.Find("nozh(Clone)").GetComponent<Renderer>().enabled);
		host.Run("drag 1 0");
		Assert.Equal(1f, At("nozh(Clone)").x, 1);
		host.Run("up");
		Engine.Step(60);
		Assert.Equal(1, PlayerPrefs.GetInt(ClassAchievements.USE_LANDSLIDE));
		Assert.True(Object.FindObjectsOfType<ClassGround>().Length > 2);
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
		for (int i = 0; i < 30; i++) { Engine.Step(); moved |= At("groundShift") != new Vector3(-3, 0, 0); }
		Assert.True(moved);
		Engine.Step(1500);
		Assert.Equal(new Vector3(-3, 0, 0), At("groundShift"));
		Assert.False(Play.Shown("iconSeisma"));
	}
}
