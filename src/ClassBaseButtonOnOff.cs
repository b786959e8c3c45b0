/*
 * Two-state button: each click flips isModeOff between 1 and 0 and swaps the Image's
 * overrideSprite between spriteOff and spriteOn. Subclasses such as the music and sound buttons
 * override changeMode, setModeOn and setModeOff to save and apply the state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ClassBaseButtonOnOff : ClassBaseButton {
	public int isModeOff;
	public Sprite spriteOff, spriteOn;

	public override void Start () {
		base.Start();
	}

	public override void OnPointerClick(PointerEventData eventData){
		base.OnPointerClick(eventData);
		changeMode();
	}

	public override void OnSelect(BaseEventData eventData){
		base.OnSelect(eventData);
	}

	public virtual void changeMode(){
		// Any value other than 1, including one set out of range in the inspector, counts as on
		// and switches to off.
		if(isModeOff == 1){
			setModeOn();
		}else{
			setModeOff();
		}
	}

	public virtual void setModeOn(){
		isModeOff = 0;
		GetComponent<CanvasRenderer>().GetComponent<Image>().overrideSprite = spriteOn;
	}

	public virtual void setModeOff(){
		isModeOff = 1;
		GetComponent<CanvasRenderer>().GetComponent<Image>().overrideSprite = spriteOff;
	}

}
