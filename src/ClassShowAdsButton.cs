/*
 * Rewarded-ad button. Outside kids mode it starts disabled, then rechecks ad availability about
 * every 150 frames. It hides when ads are unavailable, and otherwise follows ad readiness with its
 * interactable state and animation speed. A click sends a statistic and shows a video ad if one is
 * ready.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClassShowAdsButton : ClassBaseButton
{
	private bool isAnimExists;
	
	private Animator animator;

	private int timer=0;
	
	public override void Start ()
	{
		base.Start ();

		animator = GetComponent<Animator>();
		isAnimExists = animator != null;

		if (isAnimExists)
		{
			// The animation stays frozen until an ad is ready.
			animator.speed = 0;
		}

		if (!ClassFlags.IsKids)
		{
			but.interactable = false;
			testAdvertisement ();
		}
	}

	void Update ()
	{
        if (!ClassFlags.IsKids)
        {
			timer++;
			// The count is in frames, so the interval depends on frame rate; at 60 fps it is about
			// 2.5 s.
			if(timer>150) {
				this.testAdvertisement ();
				timer=0;
			}
		}
	}

	private void testAdvertisement ()
	{
		// With no ads available, the button's object is deactivated.
		if (!ClassAdMobeReward.isAdAvai())
		{
			but.gameObject.SetActive(false);
			return;
		}

		// State and animation are updated only when readiness has changed.
		if (but.interactable != ClassAdMobeReward.IsAdsReadyToShow)
		{
				but.interactable = ClassAdMobeReward.IsAdsReadyToShow;
				
				if (isAnimExists)
				{
					if(but.interactable) {
						animator.speed = 1;
					} else {
					animator.speed = 0;
				}
				}
		}
	}
	
	public override void OnPointerClick(PointerEventData eventData)
	{
		base.OnPointerClick (eventData);
		ClassLinks.SendStatistic (ClassLinks.CLICK_ADS, fromWhere);
		// The statistic is sent even when no video turns out to be ready.
		if (ClassAdMobeReward.Instance.GetIsReadyToShowVideoAd ())
		{
			ClassAdMobeReward.Instance.showVideoAds(false, false);
		}
	}
}
