// The level selector.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// This is the number of level icons Selector builds, numbered 1 to 12.
	/// </summary>
	public const int SelectorIcons = 12;

	static void RegisterSelector()
	{
		Engine.RegisterScene("Selector", 103, Selector);
		// The salute prefab is a bare object carrying only ClassSaluteOpenIcon.
		Engine.RegisterPrefab("openLevelSalute", () => Obj("openLevelSalute", null, typeof(ClassSaluteOpenIcon)));
	}

	static void Selector()
	{
		MainCamera();
		GameObject canvas = UI("Canvas", null, typeof(Canvas), typeof(ClassSelectorCanvasMenu));
		ClassSelectorCanvasMenu menu = canvas.GetComponent<ClassSelectorCanvasMenu>();
		// Each button is kept in a field of the selector menu, so the menu can reach the same
		// objects it receives clicks from.
		menu.but_menu = Btn("but_menu", canvas.transform, menu, "onClickMenu").GetComponent<Button>();
		GameObject rate = Btn("but_rate", canvas.transform, null, null, typeof(ClassButRate));
		menu.but_rate = rate.GetComponent<Button>();
		GameObject more = Btn("but_more", canvas.transform, menu, "clickMoregames", typeof(ClassMoreGames));
		// This adds a second persistent listener, clickPromo on the button's own ClassMoreGames,
		// next to the menu's clickMoregames.
		more.GetComponent<Button>().onClick.AddPersistentListener(more.GetComponent<ClassMoreGames>(), "clickPromo");
		menu.but_more = more.GetComponent<Button>();
		menu.but_coins = Btn("but_coins", canvas.transform, menu, "onClickCoins").GetComponent<Button>();
		Btn("but_wardrobe", canvas.transform, menu, "onClickWardrobe");
		ClassTimerScoresSelector score = Btn("but_score", canvas.transform, null, null, typeof(ClassTimerScoresSelector)).GetComponent<ClassTimerScoresSelector>();
		score.textTimer = Label("textTimer", score.transform);
		menu.but_score = score.GetComponent<Button>();
		ClassBrokenEggsSelector broken = Btn("but_broken", canvas.transform, null, null, typeof(ClassBrokenEggsSelector)).GetComponent<ClassBrokenEggsSelector>();
		broken.textBroken = Label("textBroken", broken.transform);
		menu.polosa = UI("polosa", canvas.transform, typeof(Image));
		// These three buttons are built with no target, and no reference to them is kept.
		foreach (string hidden in new[] { "but_social", "butIconPromo", "promoPlayFreeViaButton" }) Btn(hidden, canvas.transform, null, null);

		// The scroll is a root object outside the canvas, so it is positioned in world units
		// rather than as UI.
		ClassSelectorScroll scroll = Obj("scroll", null, typeof(ClassSelectorScroll)).GetComponent<ClassSelectorScroll>();
		scroll.maxY = -10f;
		// The background is a child of the scroll, so it moves with it.
		ClassBaseFonSelector fon = UI("fonSelector", scroll.transform, typeof(Image), typeof(ClassBaseFonSelector)).GetComponent<ClassBaseFonSelector>();
		fon.nameFon = "fonSelector1";
		fon.heightFon = 8f;
		// The prefab is loaded once before the loop, so every icon holds the same salute prefab.
		GameObject salute = Resources.Load<GameObject>("openLevelSalute");
		for (int n = 1; n <= SelectorIcons; n++) Icon(scroll.transform, n, salute);
	}

	static void Icon(Transform parent, int n, GameObject salute)
	{
		GameObject go = Obj("icon" + n, parent, typeof(BoxCollider2D), typeof(ClassIconLevel), typeof(ClassButClickIconSelector));
		// Odd levels go left (x -1.5) and even levels go right (x 1.5), and y is -2 + 1.2n: level
		// 1 sits at (-1.5, -0.8), level 2 at (1.5, 0.4) and level 12 at (1.5, 12.4).
		go.transform.localPosition = new Vector3(n % 2 == 0 ? 1.5f : -1.5f, -2f + 1.2f * n, 0);
		ClassIconLevel icon = go.GetComponent<ClassIconLevel>();
		icon.numLevel = n;
		icon.openLevelSalute = salute;
		icon.picClose = UI("picClose", go.transform, typeof(Image));
		icon.picCurrent = UI("picCurrent", go.transform, typeof(Image));
		icon.picSvet = UI("picSvet", go.transform, typeof(Image));
		// The open and passed pictures are built as buttons; their Image and Button components are
		// read below for the icon and for the click handler.
		icon.picOpen = Btn("picOpen", go.transform, null, null);
		icon.picPassed = Btn("picPassed", go.transform, null, null);
		icon.imageOpen = icon.picOpen.GetComponent<Image>();
		icon.imagePassed = icon.picPassed.GetComponent<Image>();
		icon.textLevelOpen = Label("textLevelOpen", go.transform);
		icon.textLevelPassed = Label("textLevelPassed", go.transform);
		icon.textscores = Label("textscores", go.transform);
		// The click handler holds the same two Buttons as the icon's open and passed pictures.
		ClassButClickIconSelector press = go.GetComponent<ClassButClickIconSelector>();
		press.butOpen = icon.picOpen.GetComponent<Button>();
		press.butPassed = icon.picPassed.GetComponent<Button>();
	}
}
