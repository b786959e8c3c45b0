using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ClassScoresInterLevel : ClassBaseButton {

	public Text fieldScores;
	
	public override void Start () {
		base.Start ();
		// Hidden unless the level has a score of at least 1.
		int sc = ClassScores.GetScores (ClassLevelController.NumLevel);
		if (sc < 1)
		{
			gameObject.SetActive (false);
			return;
		}
		string vall = string.Empty + sc;
		fieldScores.text = string.Empty+vall;
	}
	public override void OnPointerClick(PointerEventData eventData)
	{
		base.OnPointerClick(eventData);
		print ("ClassBrokenEggsSelector OnPointerClick");
		ClassLinks.ClickLeaderboardTimer();
	}
}
