/*
 * Slider whose agree button hands off to the shared rate-link handler.
 */
using UnityEngine;
using UnityEngine.UI;


public class ClassSliderRate : ClassBaseMenuSlider {
	public void rateAgry()
	{
		ClassLinks.ClickRate();
	}
}
