/*
 * Resets saved progress when clickOk runs. It writes 0 to per-level keys for levels 1 to
 * CountLevels, and the same to the listed purchase, coin, wardrobe, achievement and story keys. It
 * then clears the open-all-levels flag and loads the "Selector" scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassSliderClearProgress : ClassBaseMenuSlider {
	

	// Use this for initialization
	public override void Start () {
		base.Start();
	}
	
	public void clickOk(){
		for (int n=1;n<=ClassFlags.CountLevels;n++) {
			// Per-level keys are a prefix joined with the level number, e.g. OpenLevel plus 3 for
			// level 3; the keys are overwritten with 0 rather than deleted.
			PlayerPrefs.SetInt(ClassIconLevel.OpenLevel+n,0);
			PlayerPrefs.SetInt(ClassIconLevel.PassedLevel+n,0);
			PlayerPrefs.SetInt(ClassIconLevel.ScoreLevel+n,0);
			PlayerPrefs.SetInt(ClassScores.LEVEL_SCORES+n,0);
			PlayerPrefs.SetInt(ClassIconLevel.NoSkipLevel+n,0);
		}
		// Ownership keys are an item name joined with IS_BUY; remove-ads and every listed wardrobe
		// set are marked not bought.
		PlayerPrefs.SetInt(ClassIconSliderRemoveads.NAME_REMOVEADS+ClassIconSliderRemoveads.IS_BUY,0);
		PlayerPrefs.SetInt(ClassCoins.SAVE_COINS,0);

		PlayerPrefs.SetInt(ClassIconSliderWardrobe.KING+ClassIconSliderWardrobe.IS_BUY,0);
		PlayerPrefs.SetInt(ClassIconSliderWardrobe.PIRATES+ClassIconSliderWardrobe.IS_BUY,0);
		PlayerPrefs.SetInt(ClassIconSliderWardrobe.NINJAS+ClassIconSliderWardrobe.IS_BUY,0);
		PlayerPrefs.SetInt(ClassIconSliderWardrobe.SPORTSMEN+ClassIconSliderWardrobe.IS_BUY,0);
		PlayerPrefs.SetInt(ClassIconSliderWardrobe.FASHION+ClassIconSliderWardrobe.IS_BUY,0);
		PlayerPrefs.SetInt(ClassIconSliderWardrobe.DEFAULT+ClassIconSliderWardrobe.IS_BUY,0);
		PlayerPrefs.SetInt(ClassIconSliderWardrobe.ROCKERS+ClassIconSliderWardrobe.IS_BUY,0);
		PlayerPrefs.SetInt(ClassIconSliderWardrobe.CLOWNS+ClassIconSliderWardrobe.IS_BUY,0);

		PlayerPrefs.SetInt(Egg.COUNT_BROKEN_EGGS,0);

		PlayerPrefs.SetInt(ClassAchievements.USE_EPIDEMIC,0);
		PlayerPrefs.SetInt(ClassAchievements.USE_FLOOD,0);
		PlayerPrefs.SetInt(ClassAchievements.USE_LANDSLIDE,0);
		PlayerPrefs.SetInt(ClassAchievements.USE_SWARM,0);
		PlayerPrefs.SetInt(ClassAchievements.USE_WIND,0);
		PlayerPrefs.SetInt(ClassIconLevel.IsStoryWas,0);
		PlayerPrefs.SetInt(ClassIconLevel.IS_GAMEOVER,0);
		PlayerPrefs.SetInt(ClassIconLevel.NumLevelReadyForOpen,0);
		PlayerPrefs.SetInt(ClassLevelController.IS_WAS_FIRST_RESET,0);
		PlayerPrefs.SetInt(ClassIconSliderWardrobe.WARDROBE_WAS_SELECTED,0);
		PlayerPrefs.SetInt(ClassSliderSettings.SHOW_DEBUG,0);
		PlayerPrefs.SetInt(ClassShopScroll.WARDROBE_SELECTED_WAS,0);
		PlayerPrefs.SetInt(ClassIconLevel.MAX_LEVELS,0);

		ClassFlags.IsOpenAllLevels=false;
		// The flag is cleared before the scene load, so the level selector opens with only saved
		// progress applied.
		ClassFade.LoadLevel("Selector",true);
	}
}
