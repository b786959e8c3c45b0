// Level 7: flood, hail and bees, with the walls that react to them.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void RegisterWater()
	{
		// The water line is a plain sprite with no collider.
		Engine.RegisterPrefab("waterLine", () => Obj("waterLine", null, typeof(SpriteRenderer)));
		Engine.RegisterPrefab("water", () =>
		{
			// The flood is a trigger tagged "water", with its collider size and its scale both set
			// to 20 by 4.
			GameObject water = Obj("water", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(ClassWaterDisaster));
			water.tag = "water";
			water.GetComponent<SpriteRenderer>().sprite = Pic("water");
			water.GetComponent<BoxCollider2D>().isTrigger = true;
			water.GetComponent<BoxCollider2D>().size = new Vector2(20, 4);
			water.transform.localScale = new Vector3(20, 4, 1);
			// A second trigger collider sits on a child named triggerWater and keeps its default
			// size.
			GameObject fireOut = Obj("triggerWater", water.transform, typeof(BoxCollider2D));
			fireOut.GetComponent<BoxCollider2D>().isTrigger = true;
			return water;
		});
		Engine.RegisterPrefab("grad", () =>
		{
			// A hailstone is tagged "grad", and its animation field is given its own Animator.
			ClassGrad grad = Obj("grad", null, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(Rigidbody2D), typeof(Animator), typeof(ClassGrad)).GetComponent<ClassGrad>();
			grad.tag = "grad";
			grad.anim = grad.GetComponent<Animator>();
			return grad.gameObject;
		});
		Engine.RegisterPrefab("objOblGradd", () =>
		{
			GameObject cloud = Obj("objOblGradd", null, typeof(SpriteRenderer), typeof(ClassObjGrad), typeof(ClassObjGrad2));
			cloud.GetComponent<SpriteRenderer>().sprite = Pic("oblGrad");
			return cloud;
		});
		Engine.RegisterPrefab("uley", () =>
		{
			GameObject hive = Obj("uley", null, typeof(SpriteRenderer), typeof(ClassUley));
			// The three bees are spaced 0.3 apart around the hive: with i at 1, 2 and 3, x is
			// -0.3, 0 and 0.3. Each bee has a wings child.
			for (int i = 1; i <= 3; i++)
			{
				GameObject bee = Obj("bee" + i, hive.transform, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(Rigidbody2D), typeof(ClassBee));
				bee.tag = "bee";
				bee.transform.localPosition = new Vector3(0.3f * (i - 2), 0, 0);
				Obj("wings", bee.transform, typeof(SpriteRenderer), typeof(ClassBeeWings));
			}
			return hive;
		});
	}

	/// <summary>
	/// After Icon places it, the icon gets two labels on the canvas, named from the icon's name:
	/// "iconHail" gets "iconHailTimerW" and "iconHailTimerB".
	/// </summary>
	static T TimerIcon<T>(string name, float x, Transform canvas) where T : ClassBaseIconDisaster
	{
		T icon = Icon<T>(name, x);
		icon.textTimerW = Label(name + "TimerW", canvas);
		icon.textTimerB = Label(name + "TimerB", canvas);
		return icon;
	}

	static void WaterLevel(Transform canvas)
	{
		// The flood, hail and bee icons sit at x -4, -3 and -2.
		ClassIconWaterDisaster flood = Icon<ClassIconWaterDisaster>("iconFlood", -4);
		// The prefabs are fetched by name, so the registrations in RegisterWater have to be in
		// place before this runs.
		flood.waterLine = Resources.Load<GameObject>("waterLine");
		flood.water = Resources.Load<GameObject>("water");
		TimerIcon<ClassGradDisasterIcon>("iconHail", -3, canvas).itemGrad = Resources.Load<GameObject>("grad");
		TimerIcon<ClassIconBeeDisaster>("iconBee", -2, canvas).uley = Resources.Load<GameObject>("uley");

		Wood("woodWater", new Vector3(1.5f, -1.5f, 0));
		// The dynamite's countdown text is a label on the canvas.
		ClassDymanit dynamite = Dynamite("dynamiteWater", new Vector3(-1, -1.5f, 0), Label("textTimerWater", canvas));

		// This wall holds the dynamite's GameObject as its dinamit.
		Piece("wallBeeDynamit", new Vector3(-1, 0, 0), typeof(ClassWallBeeDestroyIfDinamitStart)).GetComponent<ClassWallBeeDestroyIfDinamitStart>().dinamit = dynamite.gameObject;
		ClassWallForBeeIfNoWater wall = Obj("wallBeeNoWater", null, typeof(BoxCollider2D), typeof(ClassWallForBeeIfNoWater)).GetComponent<ClassWallForBeeIfNoWater>();
		wall.coll = wall.GetComponent<BoxCollider2D>();
		// GameObject.Find only sees active objects already in the scene, so if no "plank" exists
		// yet, doska is null.
		wall.doska = GameObject.Find("plank");
		ClassWakeUpFromBee wake = Piece("boxWakeUp", new Vector3(2, 0, 0), typeof(ClassWakeUpFromBee)).GetComponent<ClassWakeUpFromBee>();
		// body is the Rigidbody2D found on the piece's own object.
		wake.body = wake.GetComponent<Rigidbody2D>();
		Obj("vetrinka", null, typeof(SpriteRenderer), typeof(ClassVetrinka)).transform.position = new Vector3(-5, 2, 0);
		// The good egg stands on the metal block, above the flood's top (y 0).
		GameObject.Find("eggGood").transform.position = new Vector3(-2, 1.5f, 0);
	}
}
