/*
 * Drives one level icon on the level-select screen, keeping its closed, open, passed, current and
 * score display in step with PlayerPrefs flags whose keys are a prefix followed by the level
 * number. Start first shows the icon closed, then loadShareData reads the saved flags and restores
 * open, current and passed states. Every started icon joins a static list, which CancelCurrent and
 * GetCurrentPositionY walk. A level saved as ready to open plays a sound, spawns a salute effect,
 * then opens itself, becomes current and scrolls the selector to it. A click loads the level only
 * when the icon is open or temporarily open.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ClassIconLevel : ClassBaseGameObject {

	/// <summary>
	/// Key prefixes for PlayerPrefs; per-level keys append the level number, so level 3's open flag
	/// is stored under "OpenLevel3".
	/// </summary>
	public static string OpenLevel = "OpenLevel";
	public static string IsStoryWas = "IsStoryWas";
	public static string NumCurrentLevel = "NumCurrentLevel";
	public static string PassedLevel = "PassedLevel";
	public static string NoSkipLevel = "NoSkipLevel";
	public static string ScoreLevel = "ScoreLevel";
	public static string MaxScoreLevel = "MaxScoreLevel";
	public static string NumLevelReadyForOpen = "NumLevelReadyForOpen";
	public static string IS_GAMEOVER = "IS_GAMEOVER";
	public static string MAX_LEVELS = "MAX_LEVELS";
	
	/// <summary>
	/// Holds every started icon until destroy removes it; the static helpers below iterate it.
	/// </summary>
	static System.Collections.ArrayList ArrIcons = new System.Collections.ArrayList();	
	
	public GameObject openLevelSalute;

	public int numLevel;
	bool isOpen;

	bool isOpenTemp;

	/// <summary>
	/// Raw saved int, where 1 means passed; it is only loaded when the level is open.
	/// </summary>
	int isPassed;

	bool isCurrent;

	public GameObject picClose;
	public GameObject picCurrent;
	public GameObject picSvet;
	public GameObject picOpen;
	public GameObject picPassed;

	public Image imagePassed;
	public Image imageOpen;	
	public Text textLevelOpen;
	public Text textLevelPassed;
	public Text textscores;

	public ClassIconLevel () {
	}

	public override void Start () {
		base.Start();
		textLevelOpen.text = numLevel.ToString();
		textLevelPassed.text = numLevel.ToString();
		picCurrent.SetActive(false);
		picSvet.SetActive(false);
		// Closing before the saved state is read leaves a locked level closed; with
		// ClassFlags.IsOpenAllLevels set, close immediately opens the icon temporarily instead.
		close();
		loadShareData();
		ArrIcons.Add(this);
		int scores = ClassScores.GetScores(numLevel);
		textscores.text = scores.ToString();
		// A score below 1 hides the score text.
		if (scores<1) {
			textscores.gameObject.SetActive(false);
		}
	}

	void loadShareData() {
		int openSaved = PlayerPrefs.GetInt(OpenLevel+numLevel);
		// Level 1 counts as open even with no saved flag, and open() then saves that flag.
		if (openSaved==1 || numLevel == 1) {
			open();
			int cur = PlayerPrefs.GetInt(NumCurrentLevel);
			if (numLevel == cur) {
				setCurrent();
			}
			isPassed = PlayerPrefs.GetInt(PassedLevel+numLevel);
			if (isPassed==1) {
				setPassed();
			}
			// Needs isPassed loaded just above, since the skip check reads it.
			testSkipLevel();
		}
		else {
			close();
			int open = PlayerPrefs.GetInt(NumLevelReadyForOpen);
			if (open == numLevel) {
				ClassSound.InitAndPlay("openNextLevel", 2, true);
				// Invoke finds openReadyLevel by its name string, so renaming that method silently
				// breaks the delayed unlock.
				Invoke("openReadyLevel", 1.2f);
			}
		}
	}


	public void open() {
		// Guarded by isOpen, so a second call neither redraws nor saves again until close clears
		// the flag.
		if (!isOpen) {
			picOpen.gameObject.SetActive(true);
			picSvet.SetActive(true);
			picPassed.gameObject.SetActive(false);
			picClose.SetActive(false);
			textLevelOpen.enabled = true;
			textLevelPassed.enabled = true;
			PlayerPrefs.SetInt(OpenLevel+numLevel, 1);
			isOpen = true;
		}
	}

	public void setPassed() {
		picPassed.gameObject.SetActive(true);
		picOpen.gameObject.SetActive(false);
		picSvet.SetActive(false);
		picClose.SetActive(false);
		textLevelOpen.enabled = true;
		textLevelPassed.enabled = true;
		PlayerPrefs.SetInt(PassedLevel+numLevel, 1);
		// Game over fires once: on passing the last level while MAX_LEVELS is not yet CountLevels,
		// after which MAX_LEVELS is stored so later passes skip it.
		if (numLevel==ClassFlags.CountLevels && PlayerPrefs.GetInt(MAX_LEVELS)!=ClassFlags.CountLevels) {
			ClassMusic.PlayMusicByName("musGameOver");
			PlayerPrefs.SetInt(IS_GAMEOVER, 1);
			PlayerPrefs.SetInt(MAX_LEVELS, ClassFlags.CountLevels);
		}
	}

	public void close() {
		picClose.SetActive(true);
		picOpen.gameObject.SetActive(false);
		picSvet.SetActive(false);
		picPassed.gameObject.SetActive(false);
		textLevelOpen.enabled = false;
		textLevelPassed.enabled = false;
		isOpen=false;
		if (ClassFlags.IsOpenAllLevels) {		
			openTemp();
		}
	}

	public void setCurrent() {
		int cur = PlayerPrefs.GetInt(NumCurrentLevel);
		// CancelCurrent unmarks every listed icon, this one included, before this icon is marked
		// again below.
		if (cur != numLevel) {
			CancelCurrent();
		}
		PlayerPrefs.SetInt(NumCurrentLevel, numLevel);
		picCurrent.SetActive(true);
		picSvet.SetActive(true);
		isCurrent = true;
	}

	public void setUncurrent() {
		picCurrent.SetActive(false);
		picSvet.SetActive(false);
		isCurrent = false;
	}

	public static void CancelCurrent() {
		foreach (ClassIconLevel icon in ArrIcons) {
			icon.setUncurrent();
		}
	}

	/// <summary>
	/// Returns the world Y of the first icon marked current, or 0 when none is.
	/// </summary>
	public static float GetCurrentPositionY() {
		foreach (ClassIconLevel icon in ArrIcons) {
			if ( icon.isCurrent ) {
				return icon.transform.position.y;
			}
		}
		return 0f;
	}
	
	/// <summary>
	/// Shows the level as passed and playable without a real unlock; setPassed also saves the
	/// passed flag, and NoSkipLevel is set so testSkipLevel will not close it later.
	/// </summary>
	void openTemp() {
		open();
		setPassed();
		textLevelOpen.enabled = true;
		textLevelPassed.enabled = true;
		isOpenTemp = true;
		isOpen = true;
		PlayerPrefs.SetInt(NoSkipLevel+numLevel, 1);
	}

	void testSkipLevel() {
		int no = PlayerPrefs.GetInt(NoSkipLevel+numLevel);
		// A passed level lacking the NoSkipLevel flag is shown closed but stays clickable through
		// isOpenTemp, with its number visible.
		if (isPassed==1 && no==0 ) {
			close();
			textLevelOpen.enabled = true;
			textLevelPassed.enabled = true;
			isOpenTemp = true;
		}
	}

	public static bool GetIsLevelOpen ( int numberLevel ) {
		return PlayerPrefs.GetInt(OpenLevel+numberLevel)==1;
	}

	public static bool GetIsLevelPassed ( int numberLevel ) {
		return PlayerPrefs.GetInt(PassedLevel+numberLevel)==1;
	}

	void openReadyLevel() {
		Instantiate(openLevelSalute, this.transform.position, Quaternion.identity, this.transform.parent);
		StartCoroutine(waitOpenNew());
	}

	IEnumerator waitOpenNew() {
		// Ten physics steps pass before opening; clearing NumLevelReadyForOpen keeps the unlock
		// from replaying on the next load.
		for (int i = 0; i < 10; i++) {
			yield return new WaitForFixedUpdate();
		}
		PlayerPrefs.SetInt(NumLevelReadyForOpen, 0);
		open();
		setCurrent();
		ClassSelectorScroll.SelectorScroll.goNewPosY(this.transform.position.y);
	}



	public override void removeFirstIfOutOfScreen () {
	}

	public void clickSelect () {
		if (ClassPlayFreeInLevel.IsPromoActive) {
			return;
		}
		// Ignores the release that ends a scroll drag.
		if (ClassSelectorScroll.SelectorScroll.isMoveWas) {
			return;
		}
		if ( !isOpen && !isOpenTemp  ) {
			return;
		}


		ClassSelectorScroll.SelectorScroll.clickOnIconLevel();
   
		ClassLevelController.NumLevel = numLevel;
		ClassFade.LoadLevelByInd(numLevel, true); 
	}

	private void OnMouseUp () {
		if (ClassPlayFreeInLevel.IsPromoActive) {
			return;
		}
		// Both mouse handlers do nothing while ClassBaseButton reports a press; otherwise press
		// tints both images 0.8 grey and release restores white.
		if (ClassBaseButton.IsMouseDown) {
			return;
		}
		clickSelect();
		imageOpen.color = new Color(1f,1f,1f);
		imagePassed.color = new Color(1f,1f,1f);
	}

	private void OnMouseDown () {
		if (ClassPlayFreeInLevel.IsPromoActive) {
			return;
		}
		if (ClassBaseButton.IsMouseDown) {
			return;
		}
		imageOpen.color = new Color(0.8f,0.8f,0.8f);
		imagePassed.color = new Color(0.8f,0.8f,0.8f);
	}

	/// <summary>
	/// True only when levels 1, 2 and 3 all carry the passed flag.
	/// </summary>
	public static bool GetIs3LevelsCreared() {
		int passedFirstLevel = PlayerPrefs.GetInt( PassedLevel+"1" );
		int passedSecondLevel = PlayerPrefs.GetInt( PassedLevel+"2" );
		int passedThirdLevel = PlayerPrefs.GetInt( PassedLevel+"3" );
		return passedFirstLevel==1 && passedSecondLevel==1 && passedThirdLevel==1;
	}

	public override void destroy () {
		ArrIcons.Remove(this);
		base.destroy();
	}

}
