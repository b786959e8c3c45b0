// Level 8: tectonic shift and lift, landslide and earthquake on grounds that carry eggs.
using System;
using UnityEngine;

public static partial class Scenes
{
	static void RegisterGround()
	{
		// Both prefabs are loaded by name in GroundLevel: "shtrih" is shared by two tectonic icons
		// and "nozh" goes to the landslide icon.
		Engine.RegisterPrefab("shtrih", () => Obj("shtrih", null, typeof(SpriteRenderer)));
		Engine.RegisterPrefab("nozh", () => Obj("nozh", null, typeof(SpriteRenderer), typeof(ClassNozhRazlom)));
	}

	/// <summary>A ground of the given size: its blank sprite and its solid and trigger boxes, its body, and the prefab
	/// its pieces are made from (a piece is its own).</summary>
	public static GameObject GroundObj(string name, RigidbodyType2D type, float width, float height, bool piece = false)
	{
		// Two BoxCollider2D of the same type are added; below, index 0 stays solid and index 1
		// becomes the trigger.
		GameObject go = Obj(name, null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(ClassGround));
		go.tag = "ground";
		// Sizes are in world units and the texture uses 100 pixels per unit, matching
		// Sprite.Create's default. For example, 10 × 1 gives a 1000 × 100 texture, so the sprite
		// spans 10 × 1 units.
		int w = Mathf.RoundToInt(width * 100), h = Mathf.RoundToInt(height * 100);
		go.GetComponent<SpriteRenderer>().sprite = Sprite.Create(new Texture2D(w, h) { name = "ground" }, new Rect(0, 0, w, h), new Vector2(0.5f, 0.5f));
		// Both boxes get the full ground size, so the trigger covers exactly the solid area.
		foreach (BoxCollider2D box in go.GetComponents<BoxCollider2D>()) box.size = new Vector2(width, height);
		go.GetComponent<Rigidbody2D>().bodyType = type;
		ClassGround ground = go.GetComponent<ClassGround>();
		ground.boxTrigger = go.GetComponents<BoxCollider2D>()[1];
		ground.boxTrigger.isTrigger = true;
		// The prefab name is keyed by pixel size: the level ground gives "groundPiece1000x100" and
		// the shift platform "groundPiece200x50".
		string path = "groundPiece" + w + "x" + h;
		// A piece factory is registered once per size. Pieces are built with piece = true, so
		// building one never registers again and cannot recurse.
		if (!piece && Resources.Load<GameObject>(path) == null) Engine.RegisterPrefab(path, () => GroundObj("groundPiece", RigidbodyType2D.Static, width, height, true));
		// A piece's ground field points at itself; any other ground points at the prefab for its
		// size.
		ground.ground = piece ? go : Resources.Load<GameObject>(path);
		return go;
	}

	static void GroundLevel(Transform canvas)
	{
		GameObject platform = GroundObj("groundShift", RigidbodyType2D.Kinematic, 2, 0.5f);
		// The 0.5-high platform centred at y -0.25 spans y -0.5 to 0.
		platform.transform.position = new Vector3(-3, -0.25f, 0);

		GameObject shtrih = Resources.Load<GameObject>("shtrih");
		// The icons sit in the row at x -4 to -1. The shift icon is kept because the finger below
		// refers to it.
		ClassTectonicDisaster shift = Icon<ClassTectonicDisaster>("iconTectonic", -4);
		shift.shtrih = shtrih;
		Icon<ClassTectonicDisasterUpDown>("iconTectonicUp", -3).shtrih = shtrih;
		Icon<ClassLandDisaster>("iconLand", -2).nozh = Resources.Load<GameObject>("nozh");
		Icon<ClassSeismaDisaster>("iconSeisma", -1);

		ClassFingerMoveGround finger = Obj("fingerMoveGround", null, typeof(SpriteRenderer), typeof(Animator), typeof(ClassAnimFingerMoveGround), typeof(ClassFingerMoveGround)).GetComponent<ClassFingerMoveGround>();
		finger.iconDisaster = shift.gameObject;
		finger.animFingerMoveGround = finger.GetComponent<ClassAnimFingerMoveGround>();
		finger.ground = platform.GetComponent<ClassGround>();
		// The target is 1.5 units right of the platform's start (-3, -0.25), at the same height.
		finger.pointToMove = new Vector2(-1.5f, -0.25f);
		finger.transform.position = platform.transform.position;
		// The icon and the finger are wired both ways: the finger knows the icon, and the icon
		// watches the finger.
		shift.lookingObjectForTempGround = finger;
	}
}
