/*
 * Shows the total score and opens the timer leaderboard through ClassLinks when clicked. The
 * button hides itself when the total is zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ClassTimerScoresSelector : ClassBaseButton {

	public Text textTimer;
	// Use this for initialization
    override public void Start () {
        base.Start();
		int totalScores = ClassScores.GetTotalScores();
		if (totalScores == 0)
			gameObject.SetActive(false);
		else
			textTimer.text = string.Empty + totalScores;
	}

	override public void OnPointerClick( PointerEventData eventData )
	{
		base.OnPointerClick(eventData);
		print("ClassTimerScoresSelector OnPointerClick");
		ClassLinks.ClickLeaderboardTimer();
	}
}
