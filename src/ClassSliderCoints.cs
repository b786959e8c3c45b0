/*
 * Drives the coins panel of the shop. A coin icon click waits 50 frames and then asks
 * Purchaser.ObjectPurchaser to buy the product. The purchaser* methods report store results: they
 * update the status text, close the yes/no dialog and play a sound, and a successful purchase also
 * adds coins and posts a notification. The IStoreListener callbacks here only log. The static
 * SliderCoints refers to the instance from Start until OnDestroy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Purchasing;
using UnityEngine.UI;
public class ClassSliderCoints : MonoBehaviour,IStoreListener {
	
	private int n;

	string idProduct;
	bool isStartPutch;
	int timeWaitPurch;
	public static string PurchaserHappened="PurchaserHappened";
	public static ClassSliderCoints SliderCoints;
	public Text textConnecting;
	public AudioClip soundPurhOk;
	public AudioClip soundMoneyOk;
	public AudioClip soundSliderFail;
	public AudioClip soundPurchFalse;
	// Use this for initialization
	void Start () {
		SliderCoints=this;
		StartCoroutine(waitStart());

	}



	void Awake(){
		print("ClassSliderCoints Awake");
	}
   
	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("ClassSliderCoints OnInitialized Available items:");
        
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
	{
        Debug.Log("ClassSliderCoints Purchase OK: " + e.purchasedProduct.definition.id);
        Debug.Log("ClassSliderCoints Receipt: " + e.purchasedProduct.receipt);
        // Reports the purchase as Complete after logging, without granting coins here.
        return PurchaseProcessingResult.Complete;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("ClassSliderCoints Billing failed to initialize!");
    }
    public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
    {
        Debug.Log("ClassSliderCoints Purchase failed: " + item.definition.id);
        Debug.Log(r);
    }
    private void OnTransactionsRestored(bool success)
    {
        Debug.Log("ClassSliderCoints Transactions restored.");
    }

    private void OnDeferred(Product item)
    {
        Debug.Log("ClassSliderCoints Purchase deferred: " + item.definition.id);
    }

	IEnumerator waitStart(){
		yield return new WaitForFixedUpdate();
	}

	/// <summary>
	/// Status text follows the purchaser state: "Connection Failed" on failure, the connecting
	/// message while uninitialised, hidden once initialised.
	/// </summary>
	public void testConnected(){
		textConnecting.text="CONNECTING TO STORE...";
		textConnecting.gameObject.SetActive(true);
		if(Purchaser.IsInitializedFailed) {
			textConnecting.text="Connection Failed";
		} else if(!Purchaser.IsInitialized){
			textConnecting.text="CONNECTING TO STORE...";
		} else  {
			textConnecting.gameObject.SetActive(false);
		}
		ClassIconSliderCoints.TestConnectedAll();

	}


   

	public void clickIconCoints(ClassIconSliderCoints iconConts){
		// Clicks that end a drag are ignored; a repeat click during the wait replaces the product
		// id and restarts the count.
		if(!ClassShopScroll.IsWasMove) {
			idProduct=iconConts.idProduct;
			isStartPutch=true;
			timeWaitPurch=0;
		}
	}

	void Update(){
		if(isStartPutch) {
			timeWaitPurch++;
			// The delay counts frames, not seconds, so it lasts about 0.83 seconds at 60 fps.
			if(timeWaitPurch==50) {
				timeWaitPurch=0;
				isStartPutch=false;
				Purchaser.ObjectPurchaser.buyProductByID(idProduct);
			}
		}
	}



	public void purchaserHasConnected() {
		print("ClassSliderCoints purchaserHasConnected Подключение к магазину произошло!!");
		// Re-lays out the icons only if the shop is still in coins mode; this needs ShopScroll to
		// be set.
		if(ClassShopScroll.ShopScroll.nameOpenMode==ClassShopScroll.COINTS) {
			ClassShopScroll.ShopScroll.findNeedsIcon();
		}
		textConnecting.text=string.Empty;

		ClassIconSliderCoints.OpenAllIcons();

	}

	public void purchaserInitializeFailed() {
		ClassShopScroll.ShopScroll.debugConsol.text+="\nClassSliderCoints purchaserInitializeFailed!!! ";
		print("ClassSliderCoints Ошибка подключения");
		textConnecting.text="Connection Failed";


		ClassSliderYesNoMain.Close();

		ClassSound.InitByAudioClipAndPlay(soundSliderFail,1f,true,false);


	}

	public void purchaserBuySuxses(string idProduct) {
		ClassShopScroll.ShopScroll.debugConsol.text+="\nClassSliderCoints purchaserBuySuxses!!! ";
		
		// The coin amount is looked up from the product id before being added, then
		// PurchaserHappened is posted with this object as sender.
		int coins=ClassIconSliderCoints.GetCountCoinsById(idProduct);
		ClassCoins.Instance.addCoins(coins);
		NotificationCenter.getI.postNotification(PurchaserHappened,this);
		textConnecting.text=string.Empty;
		ClassSliderYesNoMain.Close();
		ClassSound.InitByAudioClipAndPlay(soundMoneyOk,1f,true,false);

	}
	public void purchaserBuyFailed() {
		ClassShopScroll.ShopScroll.debugConsol.text+="\nClassSliderCoints purchaserBuyFailed!!! ";
		ClassSliderYesNoMain.Close();
		ClassSound.InitByAudioClipAndPlay(soundPurchFalse,1f,true,false);

	}

	void OnDestroy() {
		SliderCoints=null;
	}
	
}
