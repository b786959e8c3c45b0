/*
 * Covers the shop's coin, wardrobe and remove-ads tabs, reached from the selector through
 * OpenShop, and the purchase and reward paths that go through the Android bridge. Bridge answers
 * are simulated by sending OnPaySuccess, OnPayFail or OnShowAdSuccess to the adMobeReward object.
 * A store purchase is simulated by calling Purchaser.ObjectPurchaser.ProcessPurchase directly. The
 * tests check that balances and saved choices change when those answers arrive, not when the
 * request is made.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
	/// <summary>
	/// Launches, enters the selector and presses the given shop button; the 80-frame wait lets the
	/// shop load and its tab settle.
	/// </summary>
	void OpenShop(string button)
	{
		Launch();
		host.Click("butPlay");
		Engine.Step(60);
		host.Click(button);
		Engine.Step(80);
	}

	/// <summary>
	/// Coins reads the balance from ClassCoins while Counter reads the on-screen text, so tests can
	/// check that both agree.
	/// </summary>
	static int Coins { get { return ClassCoins.Instance.getCoins(); } }
	static string Counter { get { return Host.Find("countCoins").GetComponent<Text>().text; } }
	/// <summary>
	/// The animator's normalized time stands for the hat frame being shown.
	/// </summary>
	static float HatFrame(string path) { return Host.Find(path).GetComponent<Animator>().NormalizedTime; }

	[Fact]
	public void J18_ShopTabsSwipeRememberTabAndIconAndGoBack()
	{
		OpenShop("but_coins");
		Assert.True(Host.Find("movePanelCoints").activeInHierarchy);
		// Two leftward drags between press and release leave the saved coin index at 4 and the
		// panel at x = -9, a position the last check expects again after the shop is reopened.
		host.Run("down shopScroll");
		host.Run("drag -1 0");
		host.Run("drag -1 0");
		host.Run("up");
		Engine.Step(60);
		Assert.Equal(4, PlayerPrefs.GetInt(ClassShopScroll.COINTS));
		Assert.Equal(-9f, Host.Find("movePanelCoints").transform.position.x, 3);
		host.Click("butWardRobe");
		Assert.False(Host.Find("movePanelCoints").activeInHierarchy);
		Assert.True(Host.Find("movePanelWardrobe").activeInHierarchy);
		// Choosing the wardrobe tab saves WARDROBE_SELECTED_WAS = 1.
		Assert.Equal(1, PlayerPrefs.GetInt(ClassShopScroll.WARDROBE_SELECTED_WAS));
		Engine.Step(120);
		Assert.Equal(0f, Host.Find("ward2").transform.position.y, 3);
		host.Click("butBack");
		Engine.Step(60);
		Assert.Equal("Selector", Scene);
		host.Click("but_coins");
		Engine.Step(80);
		Assert.Equal(-9f, Host.Find("movePanelCoints").transform.position.x, 3);
	}

	[Fact]
	public void J19_J21_CoinPackAsksTheBridgeAndOnlyAPaidAnswerAddsItsCoins()
	{
		OpenShop("but_coins");
		host.Click("coins2");
		Engine.Step(60);
		// pay(1) is only a request, so coins stay 0 until the success message for pack 1 adds
		// 75000; a later failure message leaves them unchanged.
		Assert.Contains("Android Activity.pay(1)", Engine.Calls);
		Assert.Equal(0, Coins);
		host.Run("send adMobeReward(Clone) OnPaySuccess 1");
		Assert.Equal(75000, Coins);
		Assert.Equal("75000", Counter);
		host.Run("send adMobeReward(Clone) OnPayFail 4");
		Assert.Equal(75000, Coins);
	}

	[Fact]
	public void J20_RemoveAdsIsAskedForAndKeptWhenBought()
	{
		Launch();
		host.Click("butGDPR");
		Engine.Step(60);
		host.Click("butNo");
		Engine.Step(100);
		Assert.True(Host.Find("movePanelRemoveAds").activeInHierarchy);
		host.Click("noAds");
		Engine.Step(60);
		// Remove-ads asks for pay(-1), and the flag stays 0 until ProcessPurchase receives the
		// remove_ads product; after a reload its tick icon shows.
		Assert.Contains("Android Activity.pay(-1)", Engine.Calls);
		Assert.Equal(0, ClassIconSliderRemoveads.GetIsRemoveAdsWasBuy());
		host.Click("butCoints");
		Product product = new Product { definition = new ProductDefinition { id = Purchaser.remove_ads } };
		Purchaser.ObjectPurchaser.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
		Assert.Equal(1, ClassIconSliderRemoveads.GetIsRemoveAdsWasBuy());
		host.Run("load Shop");
		Engine.Step(10);
		Assert.True(Host.Find("noAds/picGalIconWardrobe").activeInHierarchy);
	}

	[Fact]
	public void J22_CostumeIsBoughtAfterConfirmationAndWornByEggs()
	{
		PlayerPrefs.SetInt(ClassCoins.SAVE_COINS, 20000);
		OpenShop("but_wardrobe");
		host.Click("ward3");
		Engine.Step(40);
		// The confirmation text appears before any coins are taken; OK then charges 15000 (20000
		// to 5000) and saves CLOWNS as the worn costume.
		Assert.Equal("确认购买", Host.Find("textMain").GetComponent<Text>().text);
		Assert.Equal(20000, Coins);
		host.Click("butOk");
		Engine.Step(60);
		Assert.Equal(5000, Coins);
		Assert.Equal(ClassIconSliderWardrobe.CLOWNS, PlayerPrefs.GetString(ClassIconSliderWardrobe.NAME_WARDROBE));
		Assert.True(Host.Find("ward3/picGalIconWardrobe").activeInHierarchy);
		host.Run("load Shop");
		Engine.Step(10);
		int id = Host.Find("eggPreview").GetComponent<ClassEggAnimation>().numID_ForWardRobe;
		// The preview hat frame is (36 + id - 2) / 40 for this egg's wardrobe id; with id 2, for
		// example, that is 36 / 40 = 0.9. The good egg's hat sits at 2 / 40.
		Assert.Equal((36 + id - 2) / 40f, HatFrame("eggPreview/ClassEggShapka"), 4);
		Assert.Equal(2 / 40f, HatFrame("eggGoodPreview/shapkaGood"), 4);
	}

	[Fact]
	public void J22_TooFewCoinsLeadToTheCoinsTabAndAnAdBuysACostume()
	{
		OpenShop("but_wardrobe");
		host.Click("ward5");
		Engine.Step(40);
		// With no coins the dialog shows the shortage text, and OK switches the shop to its coin
		// tab without changing the costume.
		Assert.Equal("钱不够", Host.Find("textMain").GetComponent<Text>().text);
		host.Click("butOk");
		Engine.Step(60);
		Assert.Equal(ClassShopScroll.COINTS, ClassShopScroll.ShopScroll.nameOpenMode);
		Assert.Equal(ClassIconSliderWardrobe.DEFAULT, PlayerPrefs.GetString(ClassIconSliderWardrobe.NAME_WARDROBE, ClassIconSliderWardrobe.DEFAULT));
		host.Click("butWardRobe");
		Engine.Step(60);
		// ward6's free button requests a rewarded video, and a success message with 1 gives NINJAS
		// without spending coins.
		host.Click("ward6/butFree");
		Assert.Contains("Android Activity.loadRewardVideoAd(1)", Engine.Calls);
		host.Run("send adMobeReward(Clone) OnShowAdSuccess 1");
		Assert.Equal(ClassIconSliderWardrobe.NINJAS, PlayerPrefs.GetString(ClassIconSliderWardrobe.NAME_WARDROBE));
		Assert.Equal(0, Coins);
	}

	[Fact]
	public void J23_RewardedVideoAddsAThousandCoinsOnlyWhenWatched()
	{
		OpenShop("but_coins");
		host.Click("butShowAds");
		Assert.Contains("Android Activity.loadRewardVideoAd(1)", Engine.Calls);
		// OnShowAdSuccess with 0 leaves coins at 0, and with 1 it adds 1000, which also shows on
		// the counter.
		host.Run("send adMobeReward(Clone) OnShowAdSuccess 0");
		Assert.Equal(0, Coins);
		host.Run("send adMobeReward(Clone) OnShowAdSuccess 1");
		Assert.Equal(1000, Coins);
		Assert.Equal("1000", Counter);
	}
}
