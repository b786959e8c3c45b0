/*
 * Menu slider for Google Play Games: on start it hides the objects listed for Android, and its
 * click handlers open the achievements or leaderboard screens only for a signed-in user.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClassSliderGPG : ClassBaseMenuSlider {
	public List<GameObject> arrObjHideIfIOS = new List<GameObject> ();
	public List<GameObject> arrObjHideIfAndroid = new List<GameObject> ();

	public override void Start () {
		base.Start ();
		print ("UNITY_ANDROID");
		foreach (GameObject item in arrObjHideIfAndroid) {
			item.SetActive (false);
		}
	}
		
	public void onClickAchievements()
	{
		print("onClickAchievements 1");
		if (Social.localUser.authenticated) {
			print("onClickAchievements 2");
			Social.ShowAchievementsUI();
		}
	}

	public void onClickLeaderboard()
	{
		print("onClickLeaderboard 1");
		// When the user is signed out, the click only logs and nothing opens.
		if (Social.localUser.authenticated) {
			print("onClickLeaderboard 2");
			(Social.Active as GooglePlayGames.PlayGamesPlatform).SetDefaultLeaderboardForUI("LEADERBOARD_ID_PLACEHOLDER");
			Social.ShowLeaderboardUI();
		}
	}
}
