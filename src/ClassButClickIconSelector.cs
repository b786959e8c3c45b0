/*
 * Tints butOpen and butPassed light grey, 204 of 255 per channel, when this object is selected,
 * and returns them to white on pointer up.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class ClassButClickIconSelector : MonoBehaviour, ISelectHandler, IPointerUpHandler {

	public Button butOpen, butPassed;

	#region ISelectHandler implementation
    public void OnPointerUp(PointerEventData eventData){
		butOpen.image.color = Color.white;
		butPassed.image.color = Color.white;
	}

	public void OnSelect(BaseEventData eventData){
		butOpen.image.color = new Color32(204, 204, 204, 255);
		butPassed.image.color = new Color32(204, 204, 204, 255);
	}
    #endregion

}
