/*
 * In-level promo overlay. Start stores the static reference and hides it. startAnimFree shows it,
 * hides the listed objects, plays the open animation and pauses the game through time scale and
 * the pause flags. closeAnimFree plays the close animation, and stopAfterClose undoes everything
 * startAnimFree changed. The promo button's state is saved on open and restored on close.
 */
using UnityEngine;

public class ClassPlayFreeInLevel : ClassBaseAnimation {
	
	public static string AUTO_SHOW_PROMO_IN_LEVEL = "AUTO_SHOW_PROMO_IN_LEVEL";
	
	public static ClassPlayFreeInLevel PlayFreeInLevel;
	
	public GameObject[] arrGameObjHide=null;
	public GameObject butIconPromo=null;
	
	public static bool IsPromoActive;
	
	public static bool IsAutoPromoWasInThisSession;
	
	private bool isButtonPromoActive;
	
	public override void Start()
	{
		base.Start ();
		PlayFreeInLevel = this;
		gameObject.SetActive (false);
	}
	public void startAnimFree(bool isAutoShow=false) {
		ClassAdMobeReward.mLog("startAnimFree");
		// With promo turned off, the overlay stays hidden and the game is not paused.
		if(ClassFlags.IsNoPromo) {
			gameObject.SetActive (false);
			return;
		}
		gameObject.SetActive (true);
		if(butIconPromo!=null) {
			// Saved before anything is hidden, so stopAfterClose restores the button to its state
			// before the promo.
			isButtonPromoActive = butIconPromo.activeSelf;
		}
		foreach (GameObject obj in arrGameObjHide) {
			obj.SetActive(false);
		}
		
		anim.Play("animFreeInLevel");
		
		playAnimate ();
		// Time scale 0 plus the pause flags on every base object and on the level controller
		// freeze the level while the promo is shown.
		Time.timeScale = 0;
		IsPromoActive = true;
		ClassBaseGameObject.SetPauseResumeGameToAll (true);
		if(ClassLevelController.LevelController!=null) {
			ClassLevelController.LevelController.setPauseResumeGame(true);
		}
		if(isAutoShow) {
			// An automatic show is recorded both for this session and in PlayerPrefs.
			IsAutoPromoWasInThisSession = true;
			PlayerPrefs.SetInt(AUTO_SHOW_PROMO_IN_LEVEL, 1);
		}
	}
	public void stopAfterStart() {
		// Only stops the animation, leaving the game paused and the overlay visible.
		stopAnimate ();
	}
	public void stopAfterClose() {
		stopAnimate ();
		// Restores normal time before the objects come back and the pause flags clear.
		Time.timeScale = 1;
		foreach (GameObject obj in arrGameObjHide) {
			obj.SetActive(true);
		}
		if(butIconPromo!=null) {
			butIconPromo.SetActive(isButtonPromoActive);
		}
		IsPromoActive = false;
		gameObject.SetActive (false);
		ClassBaseGameObject.SetPauseResumeGameToAll (false);
		if(ClassLevelController.LevelController!=null) {
			ClassLevelController.LevelController.setPauseResumeGame(false);
		}
	}
	public void closeAnimFree() {
		ClassAdMobeReward.mLog("closeAnimFree");
		anim.Play("animCloseFreeInLevel");
		playAnimate ();
	}
	
	public virtual void clickPROMO() {
		ClassLinks.ClickPROMO ();
	}
	
	void OnDestroy () {
		PlayFreeInLevel = null;
	}
}
