/*
 * Pause panel that freezes the game and hides the menu buttons when it starts, then shows the coin
 * counter once it has slid to center. Closing hides the counter and restores the buttons, and
 * reaching home resumes the game. Navigation actions hand off to ClassLevelController, and those
 * that leave the level resume play first.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassSliderPause : ClassBaseMenuSlider {

	public Text debugConsol;

	public static int NumLevelIfWardrobeFromGame;

	public GameObject coinsСounter;

	public override void Start() {
        base.Start();

		debugConsol.gameObject.SetActive (ClassFlags.IsShowDebug);

		SetPauseResumeGameToAll (true);
		ClassLevelMenu.HideShowAllButtons (false);
		coinsСounter.SetActive (false);
        ClassAdMobeReward.SetGameObjectActive(gameObject, "but_rate", false);
	}
		
	public override void clickClose() {
        base.clickClose();

		coinsСounter.SetActive (false);
		ClassLevelMenu.HideShowAllButtons (true);
    }

	public override void stopedInHome() {
		// Resumes the game before the base handling.
		SetPauseResumeGameToAll (false);
        base.stopedInHome();
	}

	public override void stopedInCenter() {
		base.stopedInCenter ();
		coinsСounter.SetActive (true);
	}



	public virtual void clickSelector() {
		SetPauseResumeGameToAll(false);
        ClassLevelController.LevelController.SELECTOR();
    }

	public virtual void clickReset() {
        ClassLevelController.LevelController.RESET_LEVEL();
    }

	public virtual void clickWardrobe() {
		ClassLinks.Analytic_CkickWardrobe_PAUSE();
		// Stores the current level in a static so later screens can read it.
		NumLevelIfWardrobeFromGame = ClassLevelController.NumLevel;
		SetPauseResumeGameToAll(false);
        ClassLevelController.SHOP_WARDROBE();
    }

	public virtual void clickShopCoins(){
		NumLevelIfWardrobeFromGame = ClassLevelController.NumLevel;
		SetPauseResumeGameToAll (false);
		ClassLevelController.SHOP_COINTS ();
	}
		

    public void clickNextFromPause(){
        ClassLevelController.LevelController.NEXT_LEVEL_FROM_PAUSE();
    }


	public override void destroy ()
	{
		base.destroy ();


	}
}
