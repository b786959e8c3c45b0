// Breakable pieces, their shards and the trigger areas of a level.
using System;
using UnityEngine;

public static partial class Scenes
{
	static void RegisterBreakables()
	{
		// The three shard prefabs share one builder and differ only in the component type each
		// shard gets and whether the butter extras are added.
		Engine.RegisterPrefab("oskolkiGlass", () => Shards("oskolkiGlass", typeof(ClassOskolokStekl), false));
		Engine.RegisterPrefab("oskolkiMaslo", () => Shards("oskolkiMaslo", typeof(ClassOskolokMaslo), true));
		Engine.RegisterPrefab("eggOsk", () => Shards("eggOsk", typeof(ClassEggOsk), false));
		Engine.RegisterPrefab("fire", () =>
		{
			GameObject fire = Obj("fire", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(ClassFire));
			// The box is a trigger, so other bodies pass through the fire and get trigger messages
			// rather than a physical collision.
			fire.GetComponent<BoxCollider2D>().isTrigger = true;
			fire.GetComponent<ClassFire>().soundFire = Clip("fire");
			return fire;
		});
	}

	/// <summary>A shard container: three shards, each a body with its "New Sprite".</summary>
	static GameObject Shards(string name, Type kind, bool butter)
	{
		// The root is only a holder: unless butter is set it has no components, and the shards are
		// its children.
		GameObject root = Obj(name, null);
		if (butter) root.AddComponent<ClassOskolkiMasloAll>();
		for (int i = 0; i < 3; i++)
		{
			GameObject shard = Obj("oskolok" + (i + 1), root.transform, typeof(Rigidbody2D), typeof(BoxCollider2D), kind);
			// For i = 0, 1, 2 the x offset is -0.3, 0 and 0.3, so the three shards sit centred on
			// the root, 0.3 apart.
			shard.transform.localPosition = new Vector3(0.3f * (i - 1), 0, 0);
			Obj("New Sprite", shard.transform, typeof(SpriteRenderer));
			// With butter, each shard also carries its own SpriteRenderer besides the one on its
			// "New Sprite" child.
			if (butter) shard.AddComponent<SpriteRenderer>();
		}
		return root;
	}

	/// <summary>
	/// Every piece gets a sprite, a box and a body first; each extra type is then added in the
	/// given order, and the position is set once all components are on.
	/// </summary>
	static GameObject Piece(string name, Vector3 pos, params Type[] kinds)
	{
		GameObject go = Obj(name, null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Rigidbody2D));
		foreach (Type t in kinds) go.AddComponent(t);
		go.transform.position = pos;
		return go;
	}

	/// <summary>
	/// The box is made a trigger and the T component is returned rather than the GameObject, so
	/// callers can set its fields in one chain.
	/// </summary>
	static T Area<T>(string name, Vector3 pos) where T : Component
	{
		GameObject go = Obj(name, null, typeof(BoxCollider2D), typeof(T));
		go.GetComponent<BoxCollider2D>().isTrigger = true;
		go.transform.position = pos;
		return go.GetComponent<T>();
	}

	/// <summary>Glass, stone, metal, butter, wall, rock and links, with the areas that act on them.</summary>
	static void Breakables(Transform canvas)
	{
		// The glass gets its crack and break clips, its shard prefab by registered name and a
		// crack picture; the crack area further down points at it.
		ClassGlass glass = Piece("glass", new Vector3(-4, 0.5f, 0), typeof(ClassGlass)).GetComponent<ClassGlass>();
		glass.tag = "glass";
		glass.arrTresk = new[] { Clip("tresk1"), Clip("tresk2"), Clip("tresk3") };
		glass.arrBreak = new[] { Clip("break1"), Clip("break2"), Clip("break3"), Clip("break4"), Clip("break5") };
		glass.oskolki = Resources.Load<GameObject>("oskolkiGlass");
		glass.picCrak = Pic("glassCrack");
		glass.timeWaitDestroy = 0;
		// Stone is kept as a GameObject because two areas below refer to it: the crack area and
		// the collider-removing area.
		GameObject stone = Piece("stone", new Vector3(-3, 0.5f, 0), typeof(ClassStone));
		stone.tag = "stone";
		Piece("metal", new Vector3(-2, 0.5f, 0), typeof(ClassMetal));
		ClassMaslo maslo = Piece("maslo", new Vector3(4, 0.5f, 0), typeof(ClassMaslo)).GetComponent<ClassMaslo>();
		maslo.fire = Resources.Load<GameObject>("fire");
		maslo.oskolki = Resources.Load<GameObject>("oskolkiMaslo");
		Piece("wall", new Vector3(5, 0, 0), typeof(ClassStena));
		Piece("rock", new Vector3(6, -0.5f, 0), typeof(ClassRock)).tag = "rock";
		// The link carries two behaviour classes; its ClassAreaMass reacts to the tag "water".
		GameObject link = Piece("link", new Vector3(1, 1, 0), typeof(ClassLink), typeof(ClassAreaMass));
		link.GetComponent<ClassAreaMass>().tagObjectTrigger = "water";

		ClassAreCrackObjIfOtherObjInMe crack = Area<ClassAreCrackObjIfOtherObjInMe>("areaCrackGlass", new Vector3(-3.5f, 1.5f, 0));
		// The crack area is wired to a pair of objects: stone as the one to watch for inside it,
		// and the glass object as its target.
		crack.objectInArea = stone;
		crack.objectDestroy = glass.gameObject;
		ClassDestroyObjIfOtherObjInMe destroy = Area<ClassDestroyObjIfOtherObjInMe>("areaDestroyPlank", new Vector3(0, 0.5f, 0));
		destroy.objectInArea = link;
		// GameObject.Find returns only active objects by name, so this depends on Level having
		// made "plank" before calling Breakables; run earlier, the field would be null.
		destroy.objectDestroy = GameObject.Find("plank");
		ClassDestroyObjIfTagInMe byTag = Area<ClassDestroyObjIfTagInMe>("areaDestroyMaslo", new Vector3(4, 1.5f, 0));
		byTag.tagInArea = "rock";
		// This area is wired by tag rather than by object: a "rock" inside it targets the butter
		// piece.
		byTag.objectDestroy = maslo.gameObject;
		Area<ClassAreaMakeObjStatic>("areaStatic", new Vector3(1, 2, 0)).objToStatic = link;
		Area<ClassAreaKBreakFromStone>("areaKBreakFromStone", new Vector3(-2.5f, -1, 0));
		Area<ClassAreaIspug>("areaIspug", new Vector3(2.5f, -1, 0));
		Area<ClassRemoveColliderIf>("removeCollider", new Vector3(6, 0, 0)).objInTrigger = stone;
		ClassWallEnabledIfRotateObjIs rotateWall = Area<ClassWallEnabledIfRotateObjIs>("wallIfRotate", new Vector3(0, 2.5f, 0));
		rotateWall.loolObj = link;
		// The area's only Collider2D is the trigger box made by Area, so this is the collider the
		// wall class acts on.
		rotateWall.colider = rotateWall.GetComponent<Collider2D>();
		rotateWall.maxRotateEnabledTrue = 0.2f;
		Area<ClassJointWithGround>("jointWithGround", new Vector3(4.5f, -2.5f, 0));
		// Like the plank, "eggGood" must already exist and be active when this runs; Level makes
		// it before calling Breakables.
		Area<ClassHomutEggToGround>("homutEgg", new Vector3(0, -2, 0)).gameObjEgg = GameObject.Find("eggGood");
		// This area sits at y -8, far below the level ground, whose top is at y -2.
		Area<DestroyOnTrigger>("destroyBelow", new Vector3(0, -8, 0));
	}
}
