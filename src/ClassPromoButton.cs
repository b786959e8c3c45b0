/*
 * Promo button that hides itself in both Awake and Start when IsNoPromo is set. Selecting it opens
 * the promo overlay on sliderPromo.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClassPromoButton : ClassBaseButton
{
	public ClassPlayFreeInLevel sliderPromo=null;
	public override void Start ()
	{
		base.Start ();
		if (ClassFlags.IsNoPromo)
		{
			gameObject.SetActive(false);
			return;
		}
	}
	void Awake ()
	{
		if (ClassFlags.IsNoPromo)
		{
			gameObject.SetActive(false);
			return;
		}
	}
	public override void OnSelect(BaseEventData eventData)
	{
		base.OnSelect(eventData);
		// sliderPromo must be assigned, because it is dereferenced without a check.
		sliderPromo.startAnimFree();
	}
}
