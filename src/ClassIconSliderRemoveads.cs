/*
 * Remove-ads shop icon showing a price when the purchaser is initialised, a dimmed "Connecting..."
 * state when not, and a check mark once bought. The bought state is one PlayerPrefs flag shared by
 * all icons; Start checks it first and otherwise asks every registered icon to test the
 * connection. A successful purchase is broadcast by product id so the matching icon hides its buy
 * button and saves the flag. Releases on a locked or sold icon are ignored; others go to the
 * remove-ads slider.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ClassIconSliderRemoveads : ClassIconButSliderShop {

	GameObject imageBuy;
	public Button butRestore;
	GameObject galka;
	public bool isSales;
	public Text textFieldValueCost;
	public bool isLocked;
	public string idProduct;
	public Button butFon;
	public GameObject imageNoAds;


	public static string NAME_REMOVEADS = "NAME_REMOVEADS";
	public static string IS_BUY = "IS_BUY";
	public static System.Collections.ArrayList ArrIcons = new System.Collections.ArrayList();	
  
	public ClassIconSliderRemoveads () {
	}

	public override void Start () {
		base.Start();
		ArrIcons.Add(this);
		// Children are found by name, so "imageBuy" and "picGalIconWardrobe" must exist under the
		// icon or Start fails.
		imageBuy = this.transform.Find("imageBuy").gameObject;

		galka = this.transform.Find("picGalIconWardrobe").gameObject;
		galka.SetActive(false);

		if ( GetIsRemoveAdsWasBuy()==1 ) {
			hideBuyButton();
		}
		else {
			// Retests every registered icon, not only this one, each time an unbought icon starts.
			TestConnectedAll();
		}
		butRestore.gameObject.SetActive(false);
	}

  	public static void TestConnectedAll() {
		foreach (ClassIconSliderRemoveads icon in ArrIcons) {
			icon.testConnected();
		}
	} 

	public static void PurchaserBuySuxses( string _idProduct ) {
		foreach (ClassIconSliderRemoveads icon in ArrIcons) {
			icon.purchaserBuySuxses(_idProduct);
		}
	} 

	void purchaserBuySuxses( string _idProduct ) {
		if ( idProduct==_idProduct ) {
			selectThis();
		}
	}

	void testConnected() {
		print("ClassIconSliderRemoveads testConnected numIcon="+numIcon);
		if (!Purchaser.IsInitialized) {
			lockIcon();
		}
		else {
			openIcon();
		}
	}
	
	void openIcon( System.Object sender=null ) {
		// Once isSales is set, neither openIcon nor lockIcon changes the icon.
		if (isSales) {
			return;
		}
		print("ClassIconSliderRemoveads openIcon="+idProduct);
		string cost = Purchaser.ObjectPurchaser.getCostProductById(idProduct);

		this.gameObject.SetActive(true);
		textFieldValueCost.text = cost;
		imageBuy.SetActive(true);
		butFon.interactable = true;
		isLocked = false;
		// Opening restores the no-ads image alpha to 1; lockIcon dims it to 0.5.
		Color colorArea = imageNoAds.GetComponent<CanvasRenderer>().GetComponent<Image>().color;
		colorArea.a = 1f;
		imageNoAds.GetComponent<CanvasRenderer>().GetComponent<Image>().color = colorArea;
	}

	void lockIcon( System.Object sender=null ) {
		if (isSales) {
			return;
		}
		print("ClassIconSliderRemoveads lockIcon");
		textFieldValueCost.text = "Connecting...";
		imageBuy.SetActive(false);
		butFon.interactable = false;
		Color colorArea = imageNoAds.GetComponent<CanvasRenderer>().GetComponent<Image>().color;
		colorArea.a = 0.5f;
		imageNoAds.GetComponent<CanvasRenderer>().GetComponent<Image>().color = colorArea;
		isLocked = true;
	}

	void hideBuyButton () {
		imageBuy.SetActive(false);
		galka.SetActive(true);
		isSales = true;
		textFieldValueCost.text = string.Empty;
		// GetIsRemoveAdsWasBuy reads this same combined key and returns 1 only for a saved value
		// of 1.
		PlayerPrefs.SetInt(NAME_REMOVEADS+IS_BUY, 1);

	}
	
	public static int GetIsRemoveAdsWasBuy() {
		int res = 0;
		if ( PlayerPrefs.GetInt(NAME_REMOVEADS+IS_BUY)==1 ) {
			res = 1;
		}

		return res; 
	}

	public static void OpenAllIcons() {
		foreach (ClassIconSliderRemoveads icon in ArrIcons) {
			icon.openIcon();
		}
	}

	public override void OnPointerUp (PointerEventData eventData) {
		if (isLocked) {
			return;
		}
		if (isSales) {
			return;
		}
		base.OnPointerUp(eventData);
		ClassSliderRemoveAds.SliderRemoveAds.clickIconRemoveAds(this);
	}

	void selectThis () {
		hideBuyButton();
	}

	void OnDestroy () {
		ArrIcons.Remove(this);
	}

}
