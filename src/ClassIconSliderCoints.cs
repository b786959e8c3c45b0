/*
 * Shop icons for coin products, each registering in a static list on Start and leaving it in
 * OnDestroy. Static helpers act on all registered icons at once: showing them with prices from the
 * purchaser, or finding a product's coin amount. Releasing an icon reports it to the coin slider.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ClassIconSliderCoints : ClassIconButSliderShop {
	
	public static bool IsLocked = false;
	public static System.Collections.ArrayList ArrIcons = new System.Collections.ArrayList();	

	public string idProduct;
	public Text textFieldValueCost;
	public GameObject piclockIcon;
  
	public ClassIconSliderCoints () {
	}

	public override void Start () {
		base.Start();
		ArrIcons.Add(this);
	}

	void testConnected() {
		openIcon();
	
	}

	public static void OpenAllIcons() {
		foreach (ClassIconSliderCoints icon in ArrIcons) {
			icon.openIcon();
		}
	}

	public static void TestConnectedAll() {
  
		foreach (ClassIconSliderCoints icon in ArrIcons) {
  				icon.testConnected();
		}
	}

	/// <summary>
	/// Returns realCost of the first icon whose idProduct matches, or 0 when none does.
	/// </summary>
	public static int GetCountCoinsById( string idBuyProduct  ) {
		foreach (ClassIconSliderCoints icon in ArrIcons) {
			if ( idBuyProduct == icon.idProduct ) {
				return icon.realCost;
			}
		}
		return 0;
	}

	/// <summary>
	/// Showing an icon also clears the shop-wide locks, IsLocked and ClassShopScroll.IsLockMove,
	/// which lockIcon sets.
	/// </summary>
	void openIcon( System.Object sender=null ) {
		this.gameObject.SetActive(true);
		string cost = Purchaser.ObjectPurchaser.getCostProductById(idProduct);

		if (piclockIcon!=null) {
			piclockIcon.SetActive(false);
		}
		textFieldValueCost.text = cost;
		ClassShopScroll.IsLockMove = false;
		IsLocked = false;
	}

	void lockIcon( System.Object sender=null ) {
		if (piclockIcon!=null) {
			piclockIcon.SetActive(true);
		}
		this.gameObject.SetActive(false);
		ClassShopScroll.IsLockMove = true;
		IsLocked = true;
	}

	public override void OnPointerUp (PointerEventData eventData) {
		base.OnPointerUp(eventData);
		ClassSliderCoints.SliderCoints.clickIconCoints(this);
	}

	void OnDestroy () {
		ArrIcons.Remove(this);
	}
}
