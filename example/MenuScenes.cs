// The main menu, its popups and the story.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void RegisterMenu()
	{
		// The menu and story scenes are registered under build indices 101 and 102.
		Engine.RegisterScene("Menu", 101, Menu);
		Engine.RegisterScene("Story", 102, Story);
		Engine.RegisterPrefab("adMobeReward", () => Obj("adMobeReward", null, typeof(ClassAdMobeReward)));
		Engine.RegisterPrefab("sliderSettings", SliderSettings);
		// The clear-progress and rate popups have no extra parts, so their factories return the
		// root straight from Slider.
		Engine.RegisterPrefab("sliderClearProgress", () => Slider<ClassSliderClearProgress>("sliderClearProgress", "clickOk").gameObject.transform.root.gameObject);
		Engine.RegisterPrefab("sliderSocial", SliderSocial);
		Engine.RegisterPrefab("sliderRate", () => Slider<ClassSliderRate>("sliderRate", "rateAgry").transform.root.gameObject);
		Engine.RegisterPrefab("sliderGPG", SliderGPG);
		Engine.RegisterPrefab("sliderGDRP", SliderGDPR);
		Engine.RegisterPrefab("sliderPromo", SliderPromo);
		Engine.RegisterPrefab("sliderYesNo", SliderYesNo);
		Engine.RegisterPrefab("flyFireMenu", MenuMeteor);
	}

	/// <summary>
	/// Sounds load from the "Sounds" resource folder and pictures from the resource root.
	/// </summary>
	public static AudioClip Clip(string name) { return Resources.Load<AudioClip>("Sounds/" + name); }
	public static Sprite Pic(string name) { return Resources.Load<Sprite>(name); }

	/// <summary>A UI button whose onClick calls the method on the target, as an inspector link does.</summary>
	public static GameObject Btn(string name, Transform parent, UnityEngine.Object target, string method, params Type[] components)
	{
		GameObject go = UI(name, parent, typeof(Image), typeof(Button));
		// Each button's image is the picture with the button's own name.
		go.GetComponent<Image>().sprite = Pic(name);
		foreach (Type t in components) go.AddComponent(t);
		// The listener is persistent, like one set in the inspector. With a null target the button
		// gets no listener here.
		if (target != null) go.GetComponent<Button>().onClick.AddPersistentListener(target, method);
		return go;
	}

	/// <summary>A popup: its root (mainParent) holds the dark panel and the moving part with the slider class.</summary>
	public static T Slider<T>(string name, string okMethod = null) where T : ClassBaseMenuSlider
	{
		// The popup root is its own canvas. The close button is always added, and the OK button
		// only when an OK method is given.
		GameObject root = UI(name, null, typeof(Canvas), typeof(ClassCanvasSliders));
		T slider = SliderParts<T>(root, root.transform);
		Btn("butClose", slider.transform, slider, "clickClose");
		if (okMethod != null) Btn("butOk", slider.transform, slider, okMethod);
		return slider;
	}

	static T SliderParts<T>(GameObject root, Transform parent) where T : ClassBaseMenuSlider
	{
		GameObject panel = UI("panel", parent, typeof(Image));
		GameObject move = UI("PanelMove", parent);
		// The moving part starts at y 12.
		move.transform.position = new Vector3(0, 12, 0);
		T slider = move.AddComponent<T>();
		// The slider is given both its root and its dark panel so it can reach them later.
		slider.mainParent = root;
		slider.panel = panel;
		slider.soundSliderStart = Clip("sliderStart");
		slider.soundSliderOver = Clip("sliderOver");
		return slider;
	}

	static ClassAnimGrozaInMainMenu[] Storm(Transform parent, int count)
	{
		ClassAnimGrozaInMainMenu[] arr = new ClassAnimGrozaInMainMenu[count];
		for (int i = 0; i < count; i++)
			arr[i] = Obj("groza" + (i + 1), parent, typeof(SpriteRenderer), typeof(Animator), typeof(ClassAnimGrozaInMainMenu)).GetComponent<ClassAnimGrozaInMainMenu>();
		return arr;
	}

	static void Menu()
	{
		MainCamera();
		Obj("fon", null, typeof(SpriteRenderer), typeof(ClassBaseFonWithImage));
		Obj("oblMenu", null, typeof(SpriteRenderer), typeof(ClassOblMenu));
		ClassControllGrozaInMainMenu storm = Obj("groza", null, typeof(ClassControllGrozaInMainMenu)).GetComponent<ClassControllGrozaInMainMenu>();
		// The storm controller gets three storm animations as its children and the menu meteor
		// prefab by name.
		storm.arrAnimGroza = Storm(storm.transform, 3);
		storm.flyFire = Resources.Load<GameObject>("flyFireMenu");

		GameObject canvas = UI("Canvas", null, typeof(Canvas), typeof(ClassCanvasMainMenu));
		ClassCanvasMainMenu menu = canvas.GetComponent<ClassCanvasMainMenu>();
		menu.textDebug = Label("textDebug", canvas.transform);
		// These buttons are made with no listener and no added component.
		foreach (string hidden in new[] { "social", "leaderboard", "achievements", "btnGPG", "but_GDRP", "promoPlayFree", "shop" })
			Btn(hidden, canvas.transform, null, null);

		ClassNameMenu title = UI("nameMenu", canvas.transform, typeof(ClassNameMenu)).GetComponent<ClassNameMenu>();
		title.nameGame = title.gameObject.AddComponent<Image>();
		title.nameGame.sprite = Pic("nameGame");
		// The autoselect component is pointed at the same Image the title uses.
		ClassBaseAutoselectImage autoselect = title.gameObject.AddComponent<ClassBaseAutoselectImage>();
		autoselect.ImageAutoSelect = title.nameGame;
		title.transform.position = new Vector3(0, 2.5f, 0);

		ClassButMusic music = Btn("butMusic", canvas.transform, null, null, typeof(ClassButMusic)).GetComponent<ClassButMusic>();
		music.spriteOn = Pic("butMusicOn"); music.spriteOff = Pic("butMusicOff");
		ClassButSound sound = Btn("butSound", canvas.transform, null, null, typeof(ClassButSound)).GetComponent<ClassButSound>();
		sound.spriteOn = Pic("butSoundOn"); sound.spriteOff = Pic("butSoundOff");
		Btn("butSettings", canvas.transform, menu, "onClickSettings", typeof(ClassButtonSettings));
		Btn("butVideoMenu", canvas.transform, null, null, typeof(ClassButtonVideoMenu));
		Btn("butGDPR", canvas.transform, null, null, typeof(ClassButGDPR));
		GameObject gpg = Btn("butGooglePlay", canvas.transform, null, null, typeof(ClassButtonGooglePlay), typeof(ClassGoogleplayButton));
		gpg.GetComponent<ClassButtonGooglePlay>().butOwn = gpg.GetComponent<Button>();

		GameObject panel = UI("panelButtons", canvas.transform, typeof(ClassMovePanelButtonMenu));
		((RectTransform)panel.transform).sizeDelta = new Vector2(900, 200);
		panel.transform.position = new Vector3(0, -3, 0);
		Btn("butPlay", panel.transform, menu, "onClickPlay", typeof(Animator), typeof(ClassButtonPlay));
		GameObject rate = Btn("butRate", panel.transform, null, null, typeof(ClassButRate));
		// The rate button's listener targets its own ClassButRate rather than the menu, and it is
		// told it was opened from the menu.
		rate.GetComponent<Button>().onClick.AddPersistentListener(rate.GetComponent<ClassButRate>(), "click");
		rate.GetComponent<ClassButRate>().fromWhere = ClassLinks.MENU;
		GameObject more = Btn("butMoreGames", panel.transform, null, null, typeof(ClassMoreGames));
		more.GetComponent<Button>().onClick.AddPersistentListener(more.GetComponent<ClassMoreGames>(), "clickPromo");
		more.GetComponent<ClassMoreGames>().fromWhere = ClassLinks.MENU;
		Btn("butSocial", panel.transform, menu, "onClickSocial");
		Btn("butQuit", panel.transform, null, null, typeof(ClassButtonQuite));

		ClassPlayFreeInLevel promo = UI("playFreeInMenu", canvas.transform, typeof(Animator), typeof(ClassPlayFreeInLevel)).GetComponent<ClassPlayFreeInLevel>();
		GameObject playFree = Btn("butPlayFree", canvas.transform, null, null, typeof(Animator), typeof(ClassSliderPlayFreeInMainMenu));
		// The promo hides the button panel while it shows, and its icon is the play-free button.
		promo.arrGameObjHide = new[] { panel };
		promo.butIconPromo = playFree;
		Btn("picPromo", promo.transform, promo, "clickPROMO");
		Btn("butClosePromo", promo.transform, promo, "closeAnimFree");
		// The play-free button calls its own component's clickPROMO, while the picture inside the
		// promo calls the promo's.
		playFree.GetComponent<Button>().onClick.AddPersistentListener(playFree.GetComponent<ClassSliderPlayFreeInMainMenu>(), "clickPROMO");
		Btn("butPromo", canvas.transform, null, null, typeof(ClassPromoButton)).GetComponent<ClassPromoButton>().sliderPromo = promo;
		// Both the promo button and the PW button are given the same promo component.
		ClassButPW pw = Btn("butPW", canvas.transform, null, null, typeof(ClassButPW)).GetComponent<ClassButPW>();
		pw.slider = promo;
		pw.GetComponent<Button>().onClick.AddPersistentListener(pw, "OnClickPW");
	}

	static GameObject MenuMeteor()
	{
		// The sprite renderer and body are stored on the meteor so it reaches them directly.
		ClassFlyingFireInMainMenu m = Obj("flyFireMenu", null, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(ClassFlyingFireInMainMenu)).GetComponent<ClassFlyingFireInMainMenu>();
		m.sr = m.GetComponent<SpriteRenderer>();
		m.body = m.GetComponent<Rigidbody2D>();
		return m.gameObject;
	}

	static GameObject SliderSettings()
	{
		ClassSliderSettings s = Slider<ClassSliderSettings>("sliderSettings");
		Transform t = s.transform;
		// The settings popup keeps a field for each of its buttons except the close button and the
		// four spots.
		s.textVersion = Label("textVersion", t);
		s.butClear = Btn("butClear", t, s, "onClickClearProgress").GetComponent<Button>();
		s.butOpenAll = Btn("butOpenAll", t, s, "clickOpenAllLevels").GetComponent<Button>();
		s.butDebug = Btn("butDebug", t, s, "clickShowDebug").GetComponent<Button>();
		s.butEasy = Btn("butEasy", t, s, "clickMakeEasy").GetComponent<Button>();
		s.butNoAdsLevel = Btn("butNoAdsLevel", t, s, "clickNoPromo").GetComponent<Button>();
		s.butNextLevelNoSelector = Btn("butNextLevelNoSelector", t, s, "clickNextLevelNoSelector").GetComponent<Button>();
		s.butNextInPause = Btn("butNextInPause", t, s, "clickNextInPause").GetComponent<Button>();
		s.butVideoMenu = Btn("butVideoMenuOn", t, null, null, typeof(ClassButtonVideoMenu)).GetComponent<Button>();
		// Spots 1 to 4 call click_1 to click_4 on the settings slider.
		for (int i = 1; i <= 4; i++) Btn("spot" + i, t, s, "click_" + i);
		Btn("Image", t, null, null);
		Btn("Image (1)", t, null, null);
		return s.transform.root.gameObject;
	}

	static GameObject SliderSocial()
	{
		ClassSliderSocial s = Slider<ClassSliderSocial>("sliderSocial");
		Btn("butFacebook", s.transform, s, "clickFacebook", typeof(ClassFacebook));
		Btn("butTwitter", s.transform, s, "clickTwitter");
		Btn("butStudio", s.transform, s, "clickRenvivan");
		GameObject share = Btn("butShare", s.transform, null, null, typeof(ClassNativeShare));
		// The share button's listener passes an empty string as the method's argument.
		share.GetComponent<Button>().onClick.AddPersistentListener(share.GetComponent<ClassNativeShare>(), "ShareScreenshotWithText", "");
		GameObject rate = Btn("butRateSocial", s.transform, null, null, typeof(ClassButRate));
		rate.GetComponent<Button>().onClick.AddPersistentListener(rate.GetComponent<ClassButRate>(), "click");
		rate.GetComponent<ClassButRate>().fromWhere = ClassLinks.MENU_SOCIAL;
		return s.transform.root.gameObject;
	}

	static GameObject SliderGPG()
	{
		ClassSliderGPG s = Slider<ClassSliderGPG>("sliderGPG");
		foreach (string name in new[] { "butAchievements", "butLeaderboard" })
		{
			// The achievements button calls onClickAchievements and the leaderboard button calls
			// onClickLeaderboard; each keeps a link to its own Button.
			GameObject b = Btn(name, s.transform, s, name == "butAchievements" ? "onClickAchievements" : "onClickLeaderboard", typeof(ClassAutorisationButton));
			b.GetComponent<ClassAutorisationButton>().but = b.GetComponent<Button>();
		}
		// The sign-out button gets both its own Button and the popup it belongs to.
		ClassButtonGoogleOut o = Btn("butGoogleOut", s.transform, null, null, typeof(ClassButtonGoogleOut)).GetComponent<ClassButtonGoogleOut>();
		o.ownBut = o.GetComponent<Button>();
		o.slider = s;
		// Only the game-center button is added to the popup's list of objects to hide on iOS.
		s.arrObjHideIfIOS.Add(Btn("butGameCenter", s.transform, null, null));
		return s.transform.root.gameObject;
	}

	static GameObject SliderGDPR()
	{
		// The GDPR popup's OK button calls clickYes, and a separate no button calls clickNo.
		ClassGDPR s = Slider<ClassGDPR>("sliderGDRP", "clickYes");
		Btn("butNo", s.transform, s, "clickNo");
		Btn("butPolicyGoogle", s.transform, s, "clickGoogle");
		Btn("butPolicyStudio", s.transform, s, "clickRenvivan");
		return s.transform.root.gameObject;
	}

	static GameObject SliderPromo()
	{
		ClassSliderPromo s = Slider<ClassSliderPromo>("sliderPromo");
		s.but_dws = Btn("but_dws", s.transform, null, null, typeof(ClassMoreGames)).GetComponent<ClassMoreGames>();
		// Each of the three promo buttons is a ClassMoreGames, stored on the popup by name.
		s.but_pancho = Btn("but_pancho", s.transform, null, null, typeof(ClassMoreGames)).GetComponent<ClassMoreGames>();
		s.but_pancho2 = Btn("but_pancho2", s.transform, null, null, typeof(ClassMoreGames)).GetComponent<ClassMoreGames>();
		return s.transform.root.gameObject;
	}

	static GameObject SliderYesNo()
	{
		// The yes/no popup is built without Slider. The root holds the main class and a Canvas
		// child, the moving part goes under that canvas, and the root is passed as mainParent.
		GameObject root = Obj("sliderYesNo", null, typeof(ClassSliderYesNoMain));
		GameObject canvas = UI("Canvas", root.transform, typeof(Canvas));
		ClassSliderYesNo s = SliderParts<ClassSliderYesNo>(root, canvas.transform);
		Transform move = s.transform;
		s.textMain = Label("textMain", move);
		// With Slider unused, OK and close are made here and stored on the popup.
		s.butOk = Btn("butOk", move, s, "clickOk").GetComponent<Button>();
		s.butClose = Btn("butClose", move, s, "clickClose").GetComponent<Button>();
		s.picNoBreakGood = UI("picNoBreakGood", move, typeof(Image));
		// Both pictures start hidden.
		s.picNoBreakGood.SetActive(false);
		s.picSkip = UI("picSkip", move, typeof(Image));
		s.picSkip.SetActive(false);
		return root;
	}

	static void Story()
	{
		MainCamera();
		Obj("story", null, typeof(ClassStory)).GetComponent<ClassStory>().soundMus = Clip("musStory");
		GameObject canvas = UI("Canvas", null, typeof(Canvas));
		Type[] parts = { typeof(ClassPartStory1), typeof(ClassPartStory2), typeof(ClassPartStory3), typeof(ClassPartStory4) };
		// The four parts sit at x -3, -1, 1 and 3 and wait 0, 0.5, 1 and 1.5 before starting.
		for (int i = 0; i < parts.Length; i++)
		{
			GameObject part = UI("partStory" + (i + 1), canvas.transform, typeof(Image), parts[i]);
			((RectTransform)part.transform).sizeDelta = new Vector2(600, 400);
			part.transform.position = new Vector3(-3 + 2 * i, 1, 0);
			part.GetComponent<ClassBasePartStory>().pauseStart = i * 0.5f;
		}
		ClassButStoryNext next = Obj("storyNext", null, typeof(ClassButStoryNext)).GetComponent<ClassButStoryNext>();
		// The next button calls startLevel_1 on the separate storyNext object, not on the canvas.
		GameObject button = Btn("butNext", canvas.transform, next, "startLevel_1", typeof(ClassPartStoryButton));
		button.transform.position = new Vector3(4, -3, 0);
	}
}
