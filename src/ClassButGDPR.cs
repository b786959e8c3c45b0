/*
 * On click, runs the base button handling, then instantiates the prefab loaded from Resources
 * under the name sliderGDRP.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClassButGDPR : ClassBaseButton {

	public override void OnPointerClick(PointerEventData eventData){
		base.OnPointerClick(eventData);

		Instantiate(Resources.Load("sliderGDRP"));
	}
}
