// Level 8: tectonic shift and lift, landslide and earthquake on grounds that carry eggs.
using System;
using UnityEngine;

public static partial class Scenes
{
	static void RegisterGround()
	{
		Engine.RegisterPrefab("shtrih", () => Obj("shtrih", null, typeof(SpriteRenderer)));
		Engine.RegisterPrefab("nozh", () => Obj("nozh", null, typeof(SpriteRenderer), typeof(ClassNozhRazlom)));
		Engine.RegisterPrefab("groundPiece", () =>
		{
			GameObject piece = GroundObj("groundPiece", RigidbodyType2D.Static);
			piece.GetComponent<ClassGround>().ground = piece;
			return piece;
		});
	}

	/// <summary>A ground: its sprite, its solid and trigger boxes, its body, and the prefab its pieces are made from.</summary>
	public static GameObject GroundObj(string name, RigidbodyType2D type)
	{
		GameObject go = Obj(name, null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(ClassGround));
		go.tag = "ground";
		go.GetComponent<SpriteRenderer>().sprite = Pic("ground");
		go.GetComponent<Rigidbody2D>().bodyType = type;
		ClassGround ground = go.GetComponent<ClassGround>();
		ground.boxTrigger = go.GetComponents<BoxCollider2D>()[1];
		ground.boxTrigger.isTrigger = true;
		ground.ground = Resources.Load<GameObject>("groundPiece");
		return go;
	}

	static void GroundLevel(Transform canvas)
	{
		GameObject platform = GroundObj("groundShift", RigidbodyType2D.Kinematic);
		platform.transform.position = new Vector3(-3, 0, 0);
		platform.transform.localScale = new Vector3(2, 0.5f, 1);

		GameObject shtrih = Resources.Load<GameObject>("shtrih");
		ClassTectonicDisaster shift = Icon<ClassTectonicDisaster>("iconTectonic", -4);
		shift.shtrih = shtrih;
		Icon<ClassTectonicDisasterUpDown>("iconTectonicUp", -3).shtrih = shtrih;
		Icon<ClassLandDisaster>("iconLand", -2).nozh = Resources.Load<GameObject>("nozh");
		Icon<ClassSeismaDisaster>("iconSeisma", -1);

		ClassFingerMoveGround finger = Obj("fingerMoveGround", null, typeof(SpriteRenderer), typeof(Animator), typeof(ClassAnimFingerMoveGround), typeof(ClassFingerMoveGround)).GetComponent<ClassFingerMoveGround>();
		finger.iconDisaster = shift.gameObject;
		finger.animFingerMoveGround = finger.GetComponent<ClassAnimFingerMoveGround>();
		finger.ground = platform.GetComponent<ClassGround>();
		finger.pointToMove = new Vector2(-1.5f, 0);
		finger.transform.position = new Vector3(-3, 0, 0);
		shift.lookingObjectForTempGround = finger;
	}
}
