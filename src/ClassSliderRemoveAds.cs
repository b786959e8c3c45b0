/*
 * Remove-ads store screen, reachable through a static set in Start and cleared in OnDestroy. Its
 * store-listener callbacks only log. A purchase or restore is sent to Purchaser.ObjectPurchaser 50
 * frames after the click, counted in Update. Results come back through the purchaser* methods,
 * which update the debug text and close the dialog. PurchaserBuySuxsesStatic saves the bought
 * state to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class ClassSliderRemoveAds : MonoBehaviour, IStoreListener {

	public static ClassSliderRemoveAds SliderRemoveAds;
	string idProduct;

	bool isStartPutch;
	int timeWaitPurch;

	bool isStartRestore;
	int timeWaitRestore;

	void Start () {
		SliderRemoveAds = this;
    }

	public void OnInitialized (IStoreController controller, IExtensionProvider extensions){
		Debug.Log ("+ClassSliderCoints OnInitialized Available items:");
	}

	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e)
	{
		Debug.Log("+ClassSliderCoints Purchase OK: "+e.purchasedProduct.definition.id);
		Debug.Log("+ClassSliderCoints Receipt: "+e.purchasedProduct.receipt);

		// Complete tells Unity IAP the purchase is finished and need not be delivered again.
		return PurchaseProcessingResult.Complete;
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("+ClassSliderCoints Billing failed to initialize!");
	}

	public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
	{
		Debug.Log("+ClassSliderCoints Purchase failed: "+item.definition.id);

		Debug.Log(r);
	}

	void OnTransactionsRestored(bool success)
	{
		Debug.Log("+ClassSliderCoints Transactions restored.");
	}

	void OnDeferred(Product item)
	{
		Debug.Log("+ClassSliderCoints Purchase deferred: "+item.definition.id);
	}
		

	public void clickIconRemoveAds(ClassIconSliderRemoveads iconRemoveFds){
		
		// Ignored when the shop was being dragged. A second click within the wait resets the
		// counter and replaces idProduct, so only the last product is requested.
		if (!ClassShopScroll.IsWasMove) {
			print ("ClassSliderRemoveAds clickIconRemoveAds "+iconRemoveFds.numIcon);
			idProduct = iconRemoveFds.idProduct;
			isStartPutch = true;
			timeWaitPurch = 0;
		}

	}

	public void startRestore(){
		// A processing dialog stays open until a purchaser* result closes it.
		ClassSliderYesNoMain.Show ("processing...", false, false, true, 45, 30);
		timeWaitRestore = 0;
		isStartRestore = true;
	}

	void Update(){
		if (isStartPutch) {
			timeWaitPurch++;
			// Counts frames, so the real delay depends on the frame rate.
			if (timeWaitPurch == 50) {
				timeWaitPurch = 0;
				isStartPutch = false;
				print ("ClassSliderRemoveAds buyProductByID "+idProduct);
				Purchaser.ObjectPurchaser.buyProductByID (idProduct);
			}
		}

		if (isStartRestore) {
			timeWaitRestore++;
			if (timeWaitRestore == 50) {
				timeWaitRestore = 0;
				isStartRestore = false;
				print ("ClassSliderRemoveAds Restore... ");
				Purchaser.ObjectPurchaser.RestorePurchases ();
			}
		}

	}

	public void purchaserHasConnected(){
		print ("ClassSliderRemoveads purchaserHasConnected Подключение к магазину произошло!!");
		// Icons open only when the shop is in remove-ads mode.
		if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.REMOVEADS) {
			ClassIconSliderRemoveads.OpenAllIcons ();
		}

	}

	public void purchaserInitializeFailed(){
		print ("ClassSliderRemoveads Ошибка подключения");
		ClassShopScroll.ShopScroll.debugConsol.text += "\nClassSliderRemoveads purchaserInitializeFailed!!! ";
		ClassSliderYesNoMain.Close ();
	}

	public void purchaserBuySuxses(string idProduct){
		print ("ClassSliderRemoveads purchaserBuySuxses!!! idProduct=" + idProduct);
		ClassShopScroll.ShopScroll.debugConsol.text += "\nClassSliderRemoveads purchaserBuySuxses!!! "+idProduct;
		ClassIconSliderRemoveads.PurchaserBuySuxses (idProduct);
		ClassSliderYesNoMain.Close ();
	}

	public void purchaserBuyFailed(){
		ClassShopScroll.ShopScroll.debugConsol.text += "\nClassSliderRemoveads purchaserBuyFailed: ";
		print ("ClassSliderRemoveads purchaserBuyFailed");
		ClassSliderYesNoMain.Close ();

	}

	public static void PurchaserBuySuxsesStatic(string idProduct){
		print ("1 ClassSliderRemoveads PurchaserBuySuxsesStatic idProduct=" + idProduct);
		// Only the remove-ads product writes 1 under the key made by joining the two
		// ClassIconSliderRemoveads names; other ids change nothing.
		if (idProduct == Purchaser.remove_ads) {
			print ("2 ClassSliderRemoveads PurchaserBuySuxsesStatic!!!");
			PlayerPrefs.SetInt (ClassIconSliderRemoveads.NAME_REMOVEADS + ClassIconSliderRemoveads.IS_BUY, 1);

		}
	}

	void OnDestroy () {
		SliderRemoveAds = null;
    }
}
