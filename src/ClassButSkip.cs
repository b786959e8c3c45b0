/*
 * Skip button. With ClassFlags.IsNextLevelInSkip it only loads the scene at the next build index.
 * Otherwise, while enabled, it wins the level directly in kids mode or shows a rewarded video ad
 * when one is ready. It also grants the skip achievement on first use, sends statistics and plays
 * the click sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ClassButSkip : ClassShowAdsButton {

	public static string IS_USE_SKIP = "IS_USE_SKIP";

	public override void Start () {
		base.Start();
	}

	public override void OnPointerClick(PointerEventData eventData){
		if(ClassFlags.IsNextLevelInSkip){
			ClassFade.LoadLevelByInd(SceneManager.GetActiveScene().buildIndex + 1, true);
			return;
		}

		// A disabled button ignores the click completely, with no statistics and no sound.
		if(!but.interactable){
			return;
		}

		if(ClassFlags.IsKids){
			ClassLevelController.LevelController.levelWinFromSkip();
		}else{
			if(ClassAdMobeReward.IsAdsReadyToShow && ClassAdMobeReward.Instance.GetIsReadyToShowVideoAd()){
				ClassAdMobeReward.Instance.showVideoAds(true, false);
			}
		}

		// The IS_USE_SKIP flag in PlayerPrefs ensures the achievement is granted only once across
		// sessions.
		if(PlayerPrefs.GetInt(IS_USE_SKIP) == 0){
			//Ачивка
			ClassAchievements.MakeAchiByName(ClassAchievements.SKIP_LEVEL);
			PlayerPrefs.SetInt(IS_USE_SKIP, 1);
		}

		ClassLinks.SendStatistic(ClassLinks.CLICK_SKIP, fromWhere);
		// Base OnPointerClick is not called, so this method clears the shared flag and plays the
		// sound itself.
		ClassBaseButton.IsMouseDown = false;
		playSoundOnClick();
	}
}
