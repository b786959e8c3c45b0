/*
 * Button that hides itself when Egg.GetCountBroken() is zero and otherwise shows that count in
 * textBroken; a click calls ClassLinks.ClickLeaderboardEgg.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ClassBrokenEggsSelector : ClassBaseButton {

	public Text textBroken;

	public override void Start () {
		base.Start();

		if (Egg.GetCountBroken() == 0){
            gameObject.SetActive(false);
        }else{
            textBroken.text = Egg.GetCountBroken().ToString();
        }
	}

	public override void OnPointerClick(PointerEventData eventData){
		base.OnPointerClick(eventData);
		print("ClassBrokenEggsSelector OnPointerClick");

		ClassLinks.ClickLeaderboardEgg();
	}
}
