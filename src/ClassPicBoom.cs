/*
 * Fade picture exposed through the static PicBoom. On Start it makes its material fully
 * transparent and begins a fade-in one second later. iconSelected fades it out. destroy clears the
 * static reference before the base teardown.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassPicBoom : ClassBaseGameObject {

	public static ClassPicBoom PicBoom;

	public override void Start () {
		base.Start ();
		PicBoom = this;
		Color colAp = render.material.color;
		colAp.a = 0;
		// Alpha 0 is written before the delayed fade-in, so the picture starts hidden.
		render.material.color = colAp;
		Invoke("startA", 1);
	}
	void startA() {
		startAlphaFrom0To (1,0.05f);
	}
	public void iconSelected() {
		startAlphaTo0(true, 0.1f);
	}
	public override void destroy() {
		PicBoom = null;
		base.destroy ();
	}
}
