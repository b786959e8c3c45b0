/*
 * Button whose OnClickPW activates the slider object and starts its startAnimFree animation.
 */
using UnityEngine;

public class ClassButPW : ClassBaseButton {

	public ClassPlayFreeInLevel slider;

	public override void Start () {
		base.Start();
	}

	public void OnClickPW(){
		slider.gameObject.SetActive(true);
		slider.startAnimFree();
	}
}
