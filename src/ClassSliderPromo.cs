/*
 * Promo slider that gives its three cross-promotion buttons the more-games source value once its
 * intro wait ends. It posts a close notification after the base close runs.
 */
using UnityEngine;

public class ClassSliderPromo : ClassBaseMenuSlider {
	public ClassBaseButton but_dws;
	public ClassBaseButton but_pancho;
	public ClassBaseButton but_pancho2;

	public override void Start () {
		base.Start ();
	}

	public static string CLICK_CLOSE_CLIDER_PROMO = "CLICK_CLOSE_CLIDER_PROMO";
	public override void clickClose ()
	{
		base.clickClose ();
		NotificationCenter.getI.postNotification(CLICK_CLOSE_CLIDER_PROMO, this);
	}

	public override void waitABit()
	{
		base.waitABit ();
		// Set after base.waitABit, so each button holds ClassMoreGames.FROM_WHERE as its source.
		but_dws.fromWhere = ClassMoreGames.FROM_WHERE;
		but_pancho.fromWhere = ClassMoreGames.FROM_WHERE;
		but_pancho2.fromWhere = ClassMoreGames.FROM_WHERE;
	}
}
