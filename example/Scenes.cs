// The host's scenes and prefabs, built from the game's own components with the inspector links
// the code reads. Engine scenes are not written; art is blank.
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public static partial class Scenes
{
	public static void Register()
	{
		Engine.RegisterAssetFolder("Sounds/", typeof(AudioClip));
		Engine.RegisterAsset("MyAudioMixer", new AudioMixer { name = "MyAudioMixer" });
		// The preloader is registered under 0; the menu, selector, shop and level scenes are added
		// by the other parts of this partial class, and each prefab is passed as a factory
		// delegate, not as a built object.
		Engine.RegisterScene("Preloader", 0, Preloader);
		RegisterMenu();
		RegisterSelector();
		RegisterShop();
		RegisterLevels();
		Engine.RegisterPrefab("sliderFade", SliderFade);
		Engine.RegisterPrefab("adMobeMenu", () => Obj("adMobeMenu", null, typeof(ClassAdMobeMenu)));
	}

	// ---- helpers ---------------------------------------------------------------------------
	public static GameObject Obj(string name, Transform parent, params Type[] components)
	{
		// The constructor adds every given component at once; SetParent with false keeps the new
		// object's local position and rotation at zero, so it sits at its parent's origin, and
		// with a null parent it stays at the scene root.
		GameObject go = new GameObject(name, components);
		if (parent != null) go.transform.SetParent(parent, false);
		return go;
	}

	/// <summary>A UI object: RectTransform and CanvasRenderer with the given components.</summary>
	public static GameObject UI(string name, Transform parent, params Type[] components)
	{
		// RectTransform and CanvasRenderer go in through the constructor, so the object has a
		// RectTransform from the start; the extra components are then added one by one in the
		// order given.
		GameObject go = Obj(name, parent, typeof(RectTransform), typeof(CanvasRenderer));
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	public static Text Label(string name, Transform parent, string text = "")
	{
		Text t = UI(name, parent, typeof(Text)).GetComponent<Text>();
		t.text = text;
		return t;
	}

	public static Camera MainCamera()
	{
		Camera cam = Obj("Main Camera", null, typeof(Camera)).GetComponent<Camera>();
		// The MainCamera tag is what Camera.main looks for, and z -10 keeps the camera in front of
		// objects placed at z 0.
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		return cam;
	}

	// ---- launch ----------------------------------------------------------------------------
	static void Preloader()
	{
		MainCamera();
		GameObject canvas = UI("Canvas", null, typeof(Canvas));
		ClassPreloader pre = Obj("preloader", canvas.transform, typeof(ClassPreloader)).GetComponent<ClassPreloader>();
		// The preloader's debug text is a label parented to the preloader object itself.
		pre.textDebug = Label("textDebug", pre.transform);
		GameObject picture = UI("picLoading", canvas.transform, typeof(Image), typeof(ClassPicLoading));
		picture.GetComponent<Image>().sprite = Pic("loading");
		picture.GetComponent<ClassPicLoading>().arrAnimGroza = Storm(picture.transform, 2);
	}

	static GameObject SliderFade()
	{
		// Each call builds a new fade canvas, and its black picture and clock picture are children
		// linked into ClassFade.
		GameObject root = UI("sliderFade", null, typeof(Canvas), typeof(ClassFade));
		ClassFade fade = root.GetComponent<ClassFade>();
		fade.picBlack = UI("picBlack", root.transform, typeof(Image));
		fade.picClock = UI("picClock", root.transform, typeof(Image));
		return root;
	}
}
