// Level 6: ball lightning, dynamite, fire and wood, with their tutorial fingers.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void RegisterFire()
	{
		// The prefabs chain by name: fireball loads "blow", blow loads "boom" and boom loads
		// "partGo". Each load runs inside its factory, and partGo is registered first.
		Engine.RegisterPrefab("partGo", () => Obj("partGo", null, typeof(SpriteRenderer), typeof(Animator), typeof(ClassPartGo)));
		Engine.RegisterPrefab("boom", () =>
		{
			ClassBoom boom = Obj("boom", null, typeof(ClassBoom)).GetComponent<ClassBoom>();
			boom.prefabPartGo = Resources.Load<GameObject>("partGo");
			boom.soundBoom = Clip("boom");
			return boom.gameObject;
		});
		Engine.RegisterPrefab("blow", () =>
		{
			ClassBlow blow = Obj("blow", null, typeof(SpriteRenderer), typeof(Animator), typeof(ClassBlow)).GetComponent<ClassBlow>();
			blow.prefabBoom = Resources.Load<GameObject>("boom");
			return blow.gameObject;
		});
		Engine.RegisterPrefab("fireball", () =>
		{
			ClassFireBall ball = Obj("fireball", null, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(Rigidbody2D), typeof(ClassFireBall)).GetComponent<ClassFireBall>();
			ball.blow = Resources.Load<GameObject>("blow");
			return ball.gameObject;
		});
		Engine.RegisterPrefab("fireBlow", () =>
		{
			// The blast's circle is a trigger, so it reports overlaps instead of pushing bodies.
			GameObject blow = Obj("fireBlow", null, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(ClassBlowFire));
			blow.GetComponent<CircleCollider2D>().isTrigger = true;
			return blow;
		});
	}

	static ParticleSystem Particles(string name, Transform parent)
	{
		// A named child holding only a ParticleSystem, parented so it moves with its owner.
		return Obj(name, parent, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
	}

	/// <summary>Wood with its fire trigger, flames and smoke; it touches no other wood.</summary>
	static ClassWood Wood(string name, Vector3 pos)
	{
		// Piece already adds one BoxCollider2D, and passing the type again adds a second. Index 1
		// is therefore the extra box, made the fire trigger, while index 0 stays solid; this
		// relies on GetComponents returning boxes in the order they were added.
		ClassWood wood = Piece(name, pos, typeof(BoxCollider2D), typeof(ClassWood)).GetComponent<ClassWood>();
		wood.fireCollider = wood.GetComponents<BoxCollider2D>()[1];
		wood.fireCollider.isTrigger = true;
		wood.particle = Particles("particleFire", wood.transform);
		wood.particleBlack = Particles("particleSmoke", wood.transform);
		// The default is an empty list of touched woods; FireLevel overwrites it only for the
		// first wood.
		wood.arrWoodsTochedDefould = new ClassWood[0];
		wood.soundBreak = Clip("woodBreak");
		wood.baseImpactToCrack = 20;
		// The destroy threshold, 40, is twice the crack threshold, 20.
		wood.baseImpactToDestroy = 40;
		return wood;
	}

	/// <summary>Dynamite with its fuse text and blast.</summary>
	static ClassDymanit Dynamite(string name, Vector3 pos, Text timer)
	{
		ClassDymanit dynamite = Piece(name, pos, typeof(ClassDymanit)).GetComponent<ClassDymanit>();
		// The fuse text is a UI label passed in by the caller, so the same dynamite code can show
		// its countdown on any canvas.
		dynamite.textTimer = timer;
		dynamite.blow = Resources.Load<GameObject>("blow");
		dynamite.soundFitil = Clip("fitil");
		return dynamite;
	}

	static void FireLevel(Transform canvas)
	{
		ClassIconBallDisaster ball = Icon<ClassIconBallDisaster>("iconBall", -2);
		// The fireball icon sits at x -2 in the icon row and spawns from the registered "fireball"
		// prefab.
		ball.fireball = Resources.Load<GameObject>("fireball");
		ClassStartFireball finger = Obj("fingerFireball", null, typeof(SpriteRenderer), typeof(Animator), typeof(ClassAnimFingerStartFireball), typeof(ClassStartFireball)).GetComponent<ClassStartFireball>();
		finger.iconDisaster = ball.gameObject;
		finger.animFingerStartFireball = finger.GetComponent<ClassAnimFingerStartFireball>();
		// Two points for the finger's move, 1 unit right and then 1 unit down.
		finger.arrPointsMove = new[] { new Vector2(1, 0), new Vector2(1, -1) };
		finger.transform.position = new Vector3(0, 1, 0);

		// The timer label is made on the level canvas and handed to the dynamite; the blast radius
		// factor is set to 1.5.
		Dynamite("dynamite", new Vector3(-1, -1.5f, 0), Label("textTimer", canvas)).kRadiusBlow = 1.5f;
		Obj("tutorealDynamit", null, typeof(SpriteRenderer), typeof(ClassTutorealDynamit));
		Obj("tutorealDynamit2", null, typeof(SpriteRenderer), typeof(Animator), typeof(ClassTutorealDynamit2));
		Piece("stoneOnBlow", new Vector3(-1.5f, -1.5f, 0), typeof(ClassStoneOnBlow));

		ClassWood[] woods = new ClassWood[2];
		// For i = 0 and 1 this makes "wood1" at (1, -1) and "wood2" at (2, -1), both tagged
		// "wood".
		for (int i = 0; i < 2; i++)
		{
			woods[i] = Wood("wood" + (i + 1), new Vector3(1 + i, -1, 0));
			woods[i].tag = "wood";
			woods[i].timeFireingIfBlack = 20;
		}
		// Only wood1 lists wood2. wood2 keeps the empty array from Wood, so the link is one-way.
		woods[0].arrWoodsTochedDefould = new[] { woods[1] };
		// This fire is built in place with the same parts and sound as the "fire" prefab, then
		// placed at (3, -1), just right of wood2.
		ClassFire fire = Obj("fire", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(ClassFire)).GetComponent<ClassFire>();
		fire.soundFire = Clip("fire");
		fire.GetComponent<BoxCollider2D>().isTrigger = true;
		fire.transform.position = new Vector3(3, -1, 0);
		// The water area has only a trigger box at y -6; no tag or behaviour is set on it here.
		GameObject water = Obj("triggerWater", null, typeof(BoxCollider2D));
		water.GetComponent<BoxCollider2D>().isTrigger = true;
		water.transform.position = new Vector3(0, -6, 0);

		// The flying fire starts at (2, 4), above the woods. It loads "fireBlow" by name and gets
		// two particle children and its own SpriteRenderer.
		ClassFlyingFire meteor = Obj("flyingFire", null, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(Rigidbody2D), typeof(ClassFlyingFire)).GetComponent<ClassFlyingFire>();
		meteor.transform.position = new Vector3(2, 4, 0);
		meteor.fireBlow = Resources.Load<GameObject>("fireBlow");
		meteor.particleYelow = Particles("particleYellow", meteor.transform);
		meteor.particleBlack = Particles("particleBlack", meteor.transform);
		meteor.sr = meteor.GetComponent<SpriteRenderer>();
		meteor.isTestOutScreen = false;
		// The spark is a child of the flying fire, so it follows it.
		Obj("iskra", meteor.transform, typeof(SpriteRenderer), typeof(Animator), typeof(ClassIskra));
		Obj("traceFireBall", null, typeof(SpriteRenderer), typeof(Animator), typeof(ClassTraceFireBall)).transform.position = new Vector3(-2, 2, 0);
	}
}
