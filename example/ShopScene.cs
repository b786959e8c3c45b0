// The shop: coins, wardrobe and remove-ads tabs.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// CoinPacks and CoinCounts are parallel arrays: index 1 pairs _75000_coints with 75000. The
	/// shop loop runs over CoinPacks.Length and indexes CoinCounts with it, so both arrays need the
	/// same length.
	/// </summary>
	public static readonly string[] CoinPacks = { Purchaser._20000_coints, Purchaser._75000_coints, Purchaser._200000_coints, Purchaser._450000_coints, Purchaser._1000000_coints };
	public static readonly int[] CoinCounts = { 20000, 75000, 200000, 450000, 1000000 };

	static void RegisterShop()
	{
		Engine.RegisterScene("Shop", 104, Shop);
	}

	/// <summary>
	/// A tab is a button wired to a ClassShopScroll method, with a child named "Image".
	/// </summary>
	static GameObject Tab(string name, Transform parent, ClassShopScroll scroll, string method)
	{
		GameObject tab = Btn(name, parent, scroll, method);
		UI("Image", tab.transform, typeof(Image));
		return tab;
	}

	/// <summary>
	/// The components passed in must include one that is a ClassIconButSliderShop, because numIcon
	/// is set through GetComponent of that type. Icons are spaced 3 units apart on x: num 1 at 0
	/// and num 3 at 6.
	/// </summary>
	static GameObject ShopIcon(string name, Transform panel, int num, params Type[] components)
	{
		GameObject icon = Btn(name, panel, null, null, components);
		icon.tag = "sliderButShop";
		icon.transform.localPosition = new Vector3(3f * (num - 1), 0, 0);
		icon.GetComponent<ClassIconButSliderShop>().numIcon = num;
		return icon;
	}

	static void Shop()
	{
		MainCamera();
		GameObject canvas = UI("Canvas", null, typeof(Canvas), typeof(ClassWardRobeCanvasMenu));
		// The canvas carries both ClassWardRobeCanvasMenu and ClassShopCanvasMenu; the second is
		// added here inline and becomes the target of the back button's onClickMenu.
		Btn("butBack", canvas.transform, canvas.AddComponent<ClassShopCanvasMenu>(), "onClickMenu");
		ClassShopScroll scroll = Obj("shopScroll", null, typeof(BoxCollider2D), typeof(ClassShopScroll)).GetComponent<ClassShopScroll>();
		// The scroll's collider is 18 by 6, and it sits on a root object outside the canvas.
		scroll.GetComponent<BoxCollider2D>().size = new Vector2(18, 6);
		// The same Text is later given to the coins panel, so the scroll and the panel write to
		// one label.
		scroll.textConnecting = Label("textConnecting", canvas.transform);
		scroll.debugConsol = Label("debugConsol", canvas.transform);
		scroll.butCoints = Tab("butCoints", canvas.transform, scroll, "clickCoints").GetComponent<Button>();
		scroll.butWardRobe = Tab("butWardRobe", canvas.transform, scroll, "clickWardrobe").GetComponent<Button>();
		// The exclamation mark is parented to the wardrobe tab button, so it shows on that tab.
		Obj("exclamation", scroll.butWardRobe.transform, typeof(ClassExclamationBtnWardrobe));
		scroll.butRemoveAds = Tab("butRemoveAds", canvas.transform, scroll, "clickRemoveAds").GetComponent<Button>();
		canvas.AddComponent<ClassTextBuy>().textBuy = Label("textBuy", canvas.transform);
		ClassBuyCoins counter = UI("coinCounter", canvas.transform, typeof(ClassBuyCoins)).GetComponent<ClassBuyCoins>();
		counter.countCoins = Label("countCoins", counter.transform);
		ClassShowAdsButton ads = Btn("butShowAds", canvas.transform, null, null, typeof(Animator), typeof(ClassShowAdsButton)).GetComponent<ClassShowAdsButton>();
		ads.fromWhere = ClassLinks.SHOP;
		// The purchaser is its own root object; nothing here keeps a reference to it.
		Obj("purchaser", null, typeof(Purchaser));

		ClassSliderCoints coins = Obj("movePanelCoints", canvas.transform, typeof(ClassSliderCoints)).GetComponent<ClassSliderCoints>();
		coins.textConnecting = scroll.textConnecting;
		coins.soundMoneyOk = Clip("moneyOk"); coins.soundPurchFalse = Clip("purchFalse"); coins.soundSliderFail = Clip("sliderFail"); coins.soundPurhOk = Clip("purchOk");
		scroll.movePanelCoints = coins.gameObject;
		// The coin icons are numbered 1 to 5, so coins1 gets _20000_coints with a realCost of
		// 20000.
		for (int i = 0; i < CoinPacks.Length; i++)
		{
			ClassIconSliderCoints icon = ShopIcon("coins" + (i + 1), coins.transform, i + 1, typeof(ClassIconSliderCoints)).GetComponent<ClassIconSliderCoints>();
			icon.idProduct = CoinPacks[i];
			icon.realCost = CoinCounts[i];
			icon.textFieldValueCost = Label("textCost", icon.transform);
			icon.piclockIcon = UI("picLock", icon.transform, typeof(Image));
		}

		GameObject wardrobe = Obj("movePanelWardrobe", canvas.transform, typeof(ClassSliderWardrobe));
		scroll.movePanelWardrobe = wardrobe;
		for (int n = 1; n <= 8; n++)
		{
			ClassIconSliderWardrobe icon = ShopIcon("ward" + n, wardrobe.transform, n, typeof(ClassIconSliderWardrobe)).GetComponent<ClassIconSliderWardrobe>();
			// Costume 1 is free and costume n costs 5000 times n: costume 2 costs 10000 and
			// costume 8 costs 40000.
			icon.realCost = n == 1 ? 0 : 5000 * n;
			icon.displayName = Label("displayName", icon.transform);
			foreach (string part in new[] { "picGalIconWardrobe", "imageBuy", "imagePrice", "Image" }) UI(part, icon.transform, typeof(Image));
			// Every wardrobe icon gets its own free button, which points back to that icon.
			ClassShowAdsButtonWard free = Btn("butFree", icon.transform, null, null, typeof(ClassShowAdsButtonWard)).GetComponent<ClassShowAdsButtonWard>();
			free.iconSliderWardrobe = icon;
			free.fromWhere = ClassLinks.SHOP;
		}

		ClassSliderRemoveAds removeAds = Obj("movePanelRemoveAds", canvas.transform, typeof(ClassSliderRemoveAds)).GetComponent<ClassSliderRemoveAds>();
		scroll.movePanelRemoveAds = removeAds.gameObject;
		// The restore button sits on the canvas and calls startRestore on the remove-ads panel;
		// the same Button is given to the scroll and to the no-ads icon.
		scroll.butRestore = Btn("butRestore", canvas.transform, removeAds, "startRestore").GetComponent<Button>();
		ClassIconSliderRemoveads noAds = ShopIcon("noAds", removeAds.transform, 1, typeof(ClassIconSliderRemoveads)).GetComponent<ClassIconSliderRemoveads>();
		noAds.idProduct = Purchaser.remove_ads;
		noAds.butRestore = scroll.butRestore;
		// butFon is the no-ads icon's own Button, which ShopIcon creates.
		noAds.butFon = noAds.GetComponent<Button>();
		noAds.textFieldValueCost = Label("textCost", noAds.transform);
		noAds.imageNoAds = UI("imageNoAds", noAds.transform, typeof(Image));
		UI("imageBuy", noAds.transform, typeof(Image));
		UI("picGalIconWardrobe", noAds.transform, typeof(Image));

		// The returned egg is not kept; it stays under the canvas as "eggPreview".
		PreviewEgg(canvas.transform);
		GameObject good = Obj("eggGoodPreview", canvas.transform, typeof(SpriteRenderer), typeof(Animator), typeof(ClassEggAnimation));
		good.GetComponent<ClassEggAnimation>().anim = good.GetComponent<Animator>();
		// The second egg's hat is pinned to fixed frame 3 through its own fields.
		ClassEggShapkaGood hat = Obj("shapkaGood", good.transform, typeof(SpriteRenderer), typeof(Animator), typeof(ClassEggShapkaGood)).GetComponent<ClassEggShapkaGood>();
		hat.isFixedFrame = true;
		hat.numFixedFrame = 3;
	}

	/// <summary>An egg wearing the chosen costume: its animation and its parts.</summary>
	public static GameObject PreviewEgg(Transform parent)
	{
		// The egg sits at local (0, -3) under its parent, and its animation component is given the
		// egg's own Animator.
		GameObject egg = Obj("eggPreview", parent, typeof(SpriteRenderer), typeof(Animator), typeof(ClassEggAnimation));
		egg.GetComponent<ClassEggAnimation>().anim = egg.GetComponent<Animator>();
		egg.transform.localPosition = new Vector3(0, -3, 0);
		Type[] parts = { typeof(ClassEggShapka), typeof(ClassEggOchki), typeof(ClassEggRot), typeof(ClassEggGlaza), typeof(ClassTeloEgg) };
		// Each part is a child named after its component type, so one child is named
		// "ClassEggShapka", and each part has its own SpriteRenderer and Animator.
		foreach (Type part in parts) Obj(part.Name, egg.transform, typeof(SpriteRenderer), typeof(Animator), part);
		return egg;
	}
}
