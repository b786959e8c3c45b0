using UnityEngine;
using UnityEngine.EventSystems;

public class ClassButGDPR : ClassBaseButton {

	public override void OnPointerClick(PointerEventData eventData){
		base.OnPointerClick(eventData);

		// Instantiates the consent prefab on every click.
		GameObject sliderGDPR = Instantiate(Resources.Load("sliderGDRP")) as GameObject;
	}
}
