/*
 * Button showing the current level's score; a click opens the timer leaderboard. It hides itself
 * when the score is below 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ClassScoresInterLevel : ClassBaseButton {

	public Text fieldScores;
	
	public override void Start () {
		base.Start ();
		int scores = ClassScores.GetScores (ClassLevelController.NumLevel);
		// A score of 0 or less hides the button before the text field is touched.
		if (scores < 1)
		{
			gameObject.SetActive (false);
			return;
		}
		// Concatenating with string.Empty turns the int into its decimal text, so 1250 shows as
		// "1250".
		fieldScores.text = string.Empty + scores;
	}
	public override void OnPointerClick(PointerEventData eventData)
	{
		base.OnPointerClick(eventData);
		print ("ClassScoresInterLevel OnPointerClick");
		ClassLinks.ClickLeaderboardTimer();
	}
}
