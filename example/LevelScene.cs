// The level scenes (build index n = level n) and the prefabs a level loads.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>Adds a level's disaster icons and pieces; the disaster issues add theirs.</summary>
	public static Action<int, Transform> LevelContent = EpidemicIcon;

	static void RegisterLevels()
	{
		// Level n is registered as scene "Level_n" with build index n, for n from 1 to
		// ClassFlags.CountLevels.
		for (int n = 1; n <= ClassFlags.CountLevels; n++)
		{
			// The loop value is copied so each lambda keeps its own number. C# shares one variable
			// across a for loop, so capturing n would give every scene the final value.
			int level = n;
			Engine.RegisterScene("Level_" + n, n, () => Level(level));
		}
		Engine.RegisterPrefab("disasterControler", () => Obj("disasterControler", null, typeof(ClassIconController)));
		Engine.RegisterPrefab("levelMenu", LevelMenu);
		Engine.RegisterPrefab("sliderPause", SliderPause);
		Engine.RegisterPrefab("sliderCompleteLevel", SliderComplete);
		Engine.RegisterPrefab("nameDisaterInGame", NameDisaster);
		Engine.RegisterPrefab("adMobeInterlevel", () => Obj("adMobeInterlevel", null, typeof(ClassAdMobeInterlevelAds)));
		Engine.RegisterPrefab("eggSliz", () => Obj("eggSliz", null, typeof(SpriteRenderer), typeof(Animator), typeof(ClassEggSliz)));
		// The level-specific prefab sets are registered here too, so one RegisterLevels call
		// covers every prefab a level loads by name.
		RegisterBreakables();
		RegisterFire();
		RegisterWater();
		RegisterGround();
		Engine.RegisterPrefab("areaEpidem", () =>
		{
			// The epidemic area is a trigger circle, so eggs and other bodies pass through it.
			GameObject area = Obj("areaEpidem", null, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(ClassEpidemArea));
			area.GetComponent<CircleCollider2D>().isTrigger = true;
			return area;
		});
		Engine.RegisterPrefab("distanceEpidem", () => Obj("distanceEpidem", null, typeof(SpriteRenderer)));
	}

	static void Level(int n)
	{
		// The level is built in order: camera, controller, background canvas, banner, ground, eggs
		// and plank, then the extras chosen by the level number.
		MainCamera();
		ClassLevelController controller = Obj("levelController", null, typeof(SpriteRenderer), typeof(ClassLevelController)).GetComponent<ClassLevelController>();
		controller.soundFail = Clip("levelFail");
		controller.isAllToAleep = true;
		GameObject canvas = UI("CanvasFon", null, typeof(Canvas));
		GameObject fon = UI("fon", canvas.transform, typeof(Image), typeof(ClassPicFon), typeof(ClassFonLevel), typeof(ClassFonGame));
		// Every level uses the same background picture here.
		fon.GetComponent<Image>().sprite = Pic("levelFon1");
		Obj("picBoom", null, typeof(SpriteRenderer), typeof(ClassPicBoom));
		ClassShowNumLevel banner = UI("numLevel", canvas.transform, typeof(ClassNumLevel), typeof(ClassShowNumLevel)).GetComponent<ClassShowNumLevel>();
		banner.transform.position = new Vector3(0, 1.5f, 0);
		banner.textLevel = Label("textLevel", banner.transform);
		banner.textLevelBlack = Label("textLevelBlack", banner.transform);
		Label("hint", canvas.transform, "点击灾难").gameObject.AddComponent<ClassHintText>();

		// A 10 × 1 static ground centred at y -2.5, so its top surface is at y -2.
		GroundObj("ground", RigidbodyType2D.Static, 10, 1).transform.position = new Vector3(0, -2.5f, 0);

		// The three eggs stand in a row at x -2.5, 0 and 2.5, above the ground; the good one is in
		// the middle.
		EggObj<Egg>("eggBad1", new Vector3(-2.5f, -1.5f, 0));
		EggObj<Egg>("eggBad2", new Vector3(2.5f, -1.5f, 0));
		EggObj<ClassEggGood>("eggGood", new Vector3(0, -1.5f, 0));
		// The plank is made before Breakables, which finds it by name.
		GameObject plank = Obj("plank", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(ClassDestroyObjects));
		plank.transform.position = new Vector3(0, -0.5f, 0);
		// Levels 5 and up get the breakables; 6, 7 and 8 each add their own set on top. For
		// example, level 6 gets both Breakables and FireLevel, while level 9 gets only the
		// breakables.
		if (n >= 5) Breakables(canvas.transform);
		if (n == 6) FireLevel(canvas.transform);
		if (n == 7) WaterLevel(canvas.transform);
		if (n == 8) GroundLevel(canvas.transform);
		// LevelContent runs last and by default adds the epidemic icons.
		LevelContent(n, canvas.transform);
	}

	/// <summary>An egg with what Egg reads: body, colliders, skeleton, crack animation, slime and its costume parts.</summary>
	public static T EggObj<T>(string name, Vector3 pos) where T : Egg
	{
		// Two CircleCollider2D are added. Since they are the only Collider2D here, index 0 becomes
		// massCircle and index 1 biggestCircle, in the order they were added.
		GameObject go = Obj(name, null, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(CircleCollider2D), typeof(Animator), typeof(T));
		go.tag = "egg";
		go.transform.position = pos;
		T egg = go.GetComponent<T>();
		egg.anim = go.GetComponent<Animator>();
		Collider2D[] circles = go.GetComponents<Collider2D>();
		egg.massCircle = circles[0];
		egg.biggestCircle = circles[1];
		egg.tSkelet = Obj("tSkelet", go.transform, typeof(SpriteRenderer));
		egg.eggTresch = Obj("eggTresch", go.transform, typeof(SpriteRenderer), typeof(Animator), typeof(ClassEggTresch));
		// The shard, slime and epidemic prefabs are fetched by the names registered in
		// RegisterLevels and RegisterBreakables.
		egg.oskolki = Resources.Load<GameObject>("eggOsk");
		egg.countBeeTouch = 4;
		egg.eggSliz = Resources.Load<GameObject>("eggSliz");
		egg.areaEpidem = Resources.Load<GameObject>("areaEpidem");
		egg.distanceEpidem = Resources.Load<GameObject>("distanceEpidem");
		GameObject telo = Obj("eggTelo", go.transform, typeof(SpriteRenderer), typeof(Animator), typeof(ClassTeloEgg));
		Obj("New Sprite", telo.transform, typeof(SpriteRenderer));
		// Each costume part is a child named after its type and carries that type as a component.
		foreach (Type part in new[] { typeof(ClassEggGlaza), typeof(ClassEggRot), typeof(ClassEggShapka), typeof(ClassEggOchki) })
			Obj(part.Name, go.transform, typeof(SpriteRenderer), typeof(Animator), part);
		// Iterating a Transform visits only direct children, and any child with a ClassPartEgg
		// component is tagged "partEgg".
		foreach (Transform t in go.transform) if (t.GetComponent<ClassPartEgg>() != null) t.tag = "partEgg";
		return egg;
	}

	/// <summary>A disaster icon of the given kind, tagged "disaster", at x in the row.</summary>
	public static T Icon<T>(string name, float x) where T : ClassBaseIconDisaster
	{
		GameObject go = Obj(name, null, typeof(RectTransform), typeof(SpriteRenderer), typeof(T));
		// The icon is tagged "disaster" and given a 1 × 1 RectTransform, then placed at height 3
		// at the given x.
		go.tag = "disaster";
		((RectTransform)go.transform).sizeDelta = new Vector2(1, 1);
		go.transform.position = new Vector3(x, 3, 0);
		T icon = go.GetComponent<T>();
		// Every icon gets the same outline child and the same six sound clips.
		icon.picObvodka = Obj("picObvodka", go.transform, typeof(SpriteRenderer));
		icon.soundSelect = Clip("select");
		icon.soundButton = Clip("button");
		icon.soundTimerOver = Clip("timerOver");
		icon.soundTimer = Clip("timer");
		icon.soundStandartStart = Clip("standartStart");
		icon.soundAction = Clip("action");
		return icon;
	}

	static void EpidemicIcon(int n, Transform canvas)
	{
		Icon<ClassIconEpidemDisaster>("iconEpidem", 0);
		// Odd levels get one epidemic icon at x 0; even levels also get a second at x -1.
		if (n % 2 == 0) Icon<ClassIconEpidemDisaster>("iconEpidem2", -1);
	}

	static GameObject LevelMenu()
	{
		GameObject root = Obj("levelMenu", null, typeof(ClassLevelMenu));
		ClassLevelMenu menu = root.GetComponent<ClassLevelMenu>();
		GameObject canvas = UI("Canvas", root.transform, typeof(Canvas));
		// The timer label is created but not stored on the menu.
		Label("timer", canvas.transform);
		menu.textLevel = Label("textLevel", canvas.transform);
		menu.textLevelBlack = Label("textLevelBlack", canvas.transform);
		menu.butPause = Btn("butPause", canvas.transform, menu, "onClickPause", typeof(ClassBaseButton)).GetComponent<Button>();
		// Buttons given a null target get no listener here, so any reaction comes from their own
		// added component.
		menu.butAds = Btn("butAds", canvas.transform, null, null, typeof(ClassShowAdsButton)).GetComponent<Button>();
		menu.butIconPromo = Btn("butIconPromo", canvas.transform, null, null, typeof(ClassBaseButton)).GetComponent<Button>();
		menu.butShop = Btn("butShop", canvas.transform, menu, "onClickWardrobe", typeof(ClassBaseButton)).GetComponent<Button>();
		ClassButSkip skip = Btn("butSkip", canvas.transform, null, null, typeof(ClassButSkip)).GetComponent<ClassButSkip>();
		// The skip button is told it was opened from the level.
		skip.fromWhere = ClassLinks.LEVEL;
		menu.butSkip = skip.GetComponent<Button>();
		ClassScores scores = UI("scores", canvas.transform, typeof(Animator), typeof(ClassScores)).GetComponent<ClassScores>();
		scores.picAndText = UI("picAndText", scores.transform, typeof(Image));
		scores.textScores = Label("textScores", scores.picAndText.transform);
		menu.scores = scores.gameObject;
		return root;
	}

	static GameObject CoinCounter(Transform parent)
	{
		ClassBuyCoins counter = UI("coinCounter", parent, typeof(ClassBuyCoins)).GetComponent<ClassBuyCoins>();
		counter.countCoins = Label("countCoins", counter.transform);
		return counter.gameObject;
	}

	/// <summary>
	/// Shared by the pause and complete popups. It places the debug label, the coin counter and
	/// four buttons on the moving part, the rate button with no listener.
	/// </summary>
	static void PauseButtons(ClassSliderPause s)
	{
		Transform t = s.transform;
		s.debugConsol = Label("debugConsol", t);
		s.coinsСounter = CoinCounter(t);
		Btn("butSelector", t, s, "clickSelector");
		Btn("butWardrobe", t, s, "clickWardrobe");
		Btn("butCoins", t, s, "clickShopCoins");
		Btn("but_rate", t, null, null);
	}

	static GameObject SliderPause()
	{
		// Slider already adds the close button, and the pause popup adds reset and next on top.
		ClassSliderPause s = Slider<ClassSliderPause>("sliderPause");
		PauseButtons(s);
		Btn("butReset", s.transform, s, "clickReset");
		Btn("butNext", s.transform, s, "clickNextFromPause");
		// The root is returned because Slider hands back the moving part, not the popup's top
		// object.
		return s.transform.root.gameObject;
	}

	static GameObject SliderComplete()
	{
		ClassSliderCompleteLevel s = Slider<ClassSliderCompleteLevel>("sliderCompleteLevel");
		PauseButtons(s);
		s.soundFanfar = Clip("fanfar");
		s.butReset = Btn("butReset", s.transform, s, "clickReset", typeof(Animator), typeof(ClassButReset)).GetComponent<Button>();
		s.butNext = Btn("butNext", s.transform, s, "clickNextFromComplete", typeof(ClassButInSliderComplete)).GetComponent<Button>();
		// PauseButtons made butSelector without returning it, so it is found by name; this must
		// come after that call.
		s.butSelector = s.transform.Find("butSelector").GetComponent<Button>();
		s.eggxellent = UI("eggxellent", s.transform, typeof(Animator), typeof(ClassEggcellent));
		ClassScoresInterLevel score = Btn("scoresInterLevel", s.transform, null, null, typeof(ClassScoresInterLevel)).GetComponent<ClassScoresInterLevel>();
		score.fieldScores = Label("fieldScores", score.transform);
		Btn("butBrokenEggs", s.transform, s, "onClickBrokenEggs");
		// The left and right panels go on the root, beside the moving part, so they do not move
		// with it.
		Transform root = s.transform.root;
		ClassSliderCompleteLeft left = UI("panelLeft", root, typeof(ClassSliderCompleteLeft)).GetComponent<ClassSliderCompleteLeft>();
		left.butGooglePlay = Btn("butGooglePlayPancho", left.transform, left, "clickButGoogle").GetComponent<Button>();
		left.butAppStore = Btn("butAppStore", left.transform, left, "clickButAppstore").GetComponent<Button>();
		left.butIconPancho = Btn("butIconPancho", left.transform, left, "clickIconPancho").GetComponent<Button>();
		UI("panelRight", root, typeof(ClassSliderCompleteRight));
		return root.gameObject;
	}

	static GameObject NameDisaster()
	{
		// The name popup has a plain root holding its own canvas and panel rather than the Slider
		// layout.
		GameObject root = Obj("nameDisaterInGame", null);
		GameObject canvas = UI("Canvas", root.transform, typeof(Canvas));
		ClassNameDisasterSlider slider = UI("panel", canvas.transform, typeof(ClassNameDisasterSlider)).GetComponent<ClassNameDisasterSlider>();
		slider.textDisaster = Label("textDisaster", slider.transform);
		return root;
	}
}
