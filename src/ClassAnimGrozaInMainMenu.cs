using UnityEngine;

/// <summary>
/// One lightning flash of the menu and the loading screen. It waits on its first frame; each
/// playAnimate plays the flash from the start, and the clip's last frame calls stopAnimate.
/// </summary>
public class ClassAnimGrozaInMainMenu : ClassBaseAnimation {

	public override void Start () {
		base.Start ();
		stopAnimate ();
	}

	public override void playAnimate () {
		anim.Play ("groza", 0, 0f);
		base.playAnimate ();
	}
}
