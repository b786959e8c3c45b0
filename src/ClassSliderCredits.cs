/*
 * A ClassBaseMenuSlider subclass whose Start and Update only call the base versions.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassSliderCredits : ClassBaseMenuSlider {

	public override void Start () {
		base.Start ();

	}

	public override void Update () {
		base.Update ();
	}

}
