/*
 * Makes a wing sprite flicker by toggling its renderer every second frame while active. It stays
 * visible when paused or after stop.
 */
using UnityEngine;

public class ClassBeeWings : ClassBaseGameObject {

	bool isVis;
	int step;
	bool isActive=true;

	public override void Start () {
		base.Start ();
	}

	public override void removeFirstIfOutOfScreen() {
	}

	/// <summary>
	/// ClassBee calls this on entering water.
	/// </summary>
	public void stop(){
		render.enabled = true;
		isActive = false;
	}

	public override void Update () {
		base.Update ();
		if (isPause) {
			render.enabled = true;
			return;
		}
		if (isActive) {
			step++;
			if (step > 1) {
				isVis = !isVis;
				render.enabled = isVis;
				step = 0;
			}
		}

	}

}
