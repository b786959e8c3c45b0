/*
 * Drives a wardrobe button that plays a rewarded video and, when the ad-end notification arrives,
 * asks the linked wardrobe slider to grant the item. Outside kids mode the button polls once a
 * second to show or hide itself and to enable clicks. All live instances share a static list, so a
 * click can unregister every button's ad-end callback before the clicked one registers its own,
 * and only that button gets the reward.
 */
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine;

public class ClassShowAdsButtonWard : ClassBaseButton {
	/// <summary>
	/// Shared by every instance: Start adds each button and destroy removes it.
	/// </summary>
	static List<ClassShowAdsButtonWard> ArrShowAdsButtonWard = new List<ClassShowAdsButtonWard> ();
	public override void Start () {
		base.Start ();
		ArrShowAdsButtonWard.Add (this);
		if (!ClassFlags.IsKids) {
			but.interactable = false;
			// First poll after half a second, then every second; clicks stay disabled until a poll
			// reads IsAdsReadyToShow as true.
			InvokeRepeating ("testAdvertisement", 0.5f, 1f);
		}
		ClassAdMobeReward.mLog ("ClassShowAdsButtonWard");
	}

	private int timer;

	private void testAdvertisement ()
	{
		but.gameObject.SetActive(ClassAdMobeReward.isAdAvai());
		but.interactable = ClassAdMobeReward.IsAdsReadyToShow;
	}

	public override void OnPointerClick (PointerEventData eventData)
	{
		base.OnPointerClick (eventData);
		if (!but.interactable) {
			return;
		}
		ClassLinks.SendStatistic(ClassLinks.CLICK_ADS, fromWhere);
		print ("ClassShowAdsButtonWard OnPointerClick");
		NotificationCenter.getI.removeCallback (ClassAdMobeReward.ADS_END_IF_BY_WARD, new NotificationCenter.callback (adsEnd));
		// Clears the listener on every registered button, so only the button clicked last is
		// rewarded when the ad ends.
		RemoveCallBacks ();
		if (ClassAdMobeReward.Instance.GetIsReadyToShowVideoAd()) {
			NotificationCenter.getI.addCallback (ClassAdMobeReward.ADS_END_IF_BY_WARD, new NotificationCenter.callback (adsEnd));
			ClassAdMobeReward.Instance.showVideoAds (false, true);
		}
	}

	public ClassIconSliderWardrobe iconSliderWardrobe;

	void adsEnd(object e){
		// Unregisters first, so one ad end grants one purchase and later notifications do not
		// grant again.
		NotificationCenter.getI.removeCallback (ClassAdMobeReward.ADS_END_IF_BY_WARD, new NotificationCenter.callback (adsEnd));
		iconSliderWardrobe.buyWardByAds ();
	}

	static void RemoveCallBacks ()
	{
		foreach (ClassShowAdsButtonWard item in ArrShowAdsButtonWard) {
			item.removeCallBacks ();
		}
	}

	void removeCallBacks()
	{
		NotificationCenter.getI.removeCallback (ClassAdMobeReward.ADS_END_IF_BY_WARD, new NotificationCenter.callback (adsEnd));
	}

	public override void destroy ()
	{
		ArrShowAdsButtonWard.Remove (this);
		print ("ClassShowAdsButtonWard destroy " + ArrShowAdsButtonWard.Count);
		NotificationCenter.getI.removeCallback (ClassAdMobeReward.ADS_END_IF_BY_WARD, new NotificationCenter.callback (adsEnd));
		base.destroy ();
	}
}
