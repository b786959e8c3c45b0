/*
 * Counts a level score down from 1000 and saves the best score per level. StartScores plays the
 * intro animation once and starts the countdown, and StopScores freezes it. FixedUpdate lowers the
 * score by one every stepPause + 1 fixed steps and shows it padded with zeros to three digits.
 * SaveCurScores stores the score only if it beats the saved one, then reports the total of all
 * levels when a social user is signed in.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassScores : ClassBaseAnimation
{

		public static string LEVEL_SCORES = "LEVEL_SCORES";

		public GameObject picAndText;
		public Text textScores;
		

		int timerPause;
		public int stepPause = 10;
		

		static int CurScores = 1000;
		static bool IsStopScores = true;
		private static bool IsStartWas;
	
		
		// Use this for initialization
		public override void Start ()
		{
				base.Start ();
				// The counters are static and outlive the scene, so they are reset on each start.
				CurScores = 1000;
				IsStopScores = true;
				IsStartWas = false;
				picAndText.SetActive(false);
				Scores = this;
			
		}

		
		void FixedUpdate ()
		{
				if (!IsStopScores) {
						// Stops at 0, so the score never goes negative.
						if (CurScores > 0 && ++timerPause > stepPause) {
								timerPause = 0;
								CurScores--;
								showScores ();
						}
				}
		}

		
	
		private void showScores(){
			string strScores = CurScores.ToString();
			while (strScores.Length < 3) {
					strScores = "0" + strScores;
			}
		
			textScores.text = strScores;
			if(!picAndText.activeSelf){
					picAndText.SetActive(true);
			}
		}

		void OnDestroy ()
		{
				// With the score at 0, a SaveCurScores call after destruction can never beat a
				// saved score.
				CurScores = 0;
				Scores = null;
		}
	
		private static ClassScores Scores;
	
	public static void SaveCurScores(int numLevel){
			
			int scoresOld = GetScores(numLevel);
			
			if(scoresOld < CurScores){
					PlayerPrefs.SetInt(LEVEL_SCORES + numLevel, CurScores);
					// Передадим общий счет игрока в Game Center;
					if (Social.localUser.authenticated)
					{
							long scores = GetTotalScores();
							Social.ReportScore(scores, ClassAchievements.HIGHSCORES_TIMER, onReportScore);
					}
			}
	}
	
	private static void onReportScore(bool result){
			Debug.Log("ClassScores onReportScore: " + result);
	}
	
	
	public static void StopScores(){
				IsStopScores = true;
    }

	public static void HideScores(){
			if(IsStartWas && Scores != null){
					Scores.playAnimate();
			}
	}
	
	
	public static void StartScores(){
			if(!IsStartWas && Scores != null){
					Scores.playAnimate();
			}
			IsStartWas = true;
			IsStopScores = false;
	}
	
	public static int GetScores(int numLevel){
			return PlayerPrefs.GetInt(LEVEL_SCORES + numLevel, 0);
	}
	
	public static int GetTotalScores(){
			int total = 0;
			// Sums levels 0 through CountLevels inclusive; levels never saved add 0.
			for (int i = 0; i <= ClassFlags.CountLevels; i++) {
					total += GetScores(i);
			}     
			return total;
	}

}
