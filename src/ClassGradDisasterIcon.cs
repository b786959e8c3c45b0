/*
 * Drives the hail disaster button and the hail itself. The list of x columns is built from the
 * screen width, and each hailstone takes one column and removes it, so no column is used twice.
 * After activation, a mouse-up arms a mouse-down listener. The mouse-down is rechecked one fixed
 * step later, then a flash and thunder start the disaster, and thunder repeats every 4 to 6
 * seconds while active. While started and unpaused, FixedUpdate drops a stone every 2 to 10 fixed
 * steps. It shows the remaining share on a 0 to 10 scale and calls timerOver when the columns run
 * out.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class ClassGradDisasterIcon : ClassBaseIconDisaster {
	public static string GRAD_OVER = "GRAD_OVER";

	public GameObject itemGrad;

	int startCountGrad;
	int countGrads;


	bool isStartedGrad;

	int[] arrRndX = new int[]{71,39,56,14,80,79,58,19,3,38,16,39,2,30,48,46,22,62,16,29,68,12,6,42,42, 34,7,18,53,36,29,9,46,21,21,18,48,24,28,48,8,15,44,36,31,4,27,34,27,11,11,25,2,28,10,15,23,30,21, 26,25,18,2,4,0,21,0,3,2,1,7,12,15,1,14,2,6,1,9,2,8,6,4,0,4,2,1,1,0};
	int indRndX= -1;

	public bool isRandomGrad = true;

	List<float> arrXGrad = new List<float> ();
	int pauseGrad = -60;


	public override void Start (){

		base.Start ();

		nameDisaster = ClassBaseIconDisaster.NAME_DISASTER_HAIL;
		nameDisasterEnglish = nameDisaster;

		isWithTimer = true;
		isLoopSoundAction = true;
		volumeAction = 0.5f;



		// Replaces the display name with a localized string after the English name has been
		// copied.
		nameDisaster = "冰雹";

		// Columns lie 0.15 apart across the full width. For a half-width of 3 that gives about 40
		// columns.
		for (float i = -worldScreenSize.x; i < worldScreenSize.x; i += 0.15f) {
			arrXGrad.Add (i);
		}
		countGrads = arrXGrad.Count; 
		startCountGrad = countGrads;

	}


	public override void setActivate(){
		base.setActivate ();

		ClassObjGrad.Instance.startGoObj ();

		// Waiting for a mouse-up first means a mouse-down is only acted on after the current click
		// is released.
		NotificationCenter.getI.addCallback (ClassLevelController.EVENT_MOUSE_UP, startListenerMouseDownToStartDisaster);
	}

	private void startListenerMouseDownToStartDisaster(object sender){
		NotificationCenter.getI.removeCallback (ClassLevelController.EVENT_MOUSE_UP, startListenerMouseDownToStartDisaster);
		NotificationCenter.getI.addCallback (ClassLevelController.EVENT_MOUSE_DOWN, mouseDownToStart);

	}

	public override void setDeactivate(){
		base.setDeactivate ();
		ClassObjGrad.Instance.startHideObj ();

		NotificationCenter.getI.removeCallback (ClassLevelController.EVENT_MOUSE_UP, startListenerMouseDownToStartDisaster);
		NotificationCenter.getI.removeCallback (ClassLevelController.EVENT_MOUSE_DOWN, mouseDownToStart);
	}

	void mouseDownToStart(object sender){
		if(isPause){return;}
		if (isActivate && !isStarted) {
			StartCoroutine (waitTestIsClickOnIcon ());
		}
	}

	/// <summary>
	/// The check runs one fixed step later, so a change made by the same click in that step, such
	/// as isActivate turning false or isStarted turning true, cancels the start.
	/// </summary>
	IEnumerator waitTestIsClickOnIcon(){

		while (true) {
			yield return new WaitForFixedUpdate ();   
			if (isActivate && !isStarted) {
				NotificationCenter.getI.removeCallback (ClassLevelController.EVENT_MOUSE_DOWN, mouseDownToStart);
				// The flag limits this first flash and timer start to once per instance.
				if (!isStartedGrad) {
					ClassPicFon.PicFon.startFlash ();
					ClassSound.InitAndPlay ("grom_0", volumeAction);
					isStartedGrad = true;
					waitStart ();
				} 
			} 
			break;

		}

	}

	void waitStart(){
		if (isActivate) {
			setStartDisaster (true, 10);
		
		} 
		// Random.Range with integers excludes the upper bound, so the delay is 4, 5 or 6 seconds.
		Invoke ("waitStartGrom", Random.Range(4, 7));
	}

	void waitStartGrom(){
		ClassPicFon.PicFon.startFlash ();
		ClassSound.InitAndPlay ("grom_0", volumeAction);
		if (isActivate) {
			Invoke ("waitStartGrom", Random.Range(4, 7));
		} 
	}


	/// <summary>
	/// Overridden empty, so starting another disaster leaves hail running.
	/// </summary>
	public override void setDeactivateByStartedOtherDisaster(ClassBaseIconDisaster classObjectStartedDisaster){
	}

	public override void setStartDisaster(bool isStartTimer = false, int timeWork = 10){
		base.setStartDisaster (isStartTimer, timeWork) ;

		ClassAchievements.MakeAchiByName(ClassAchievements.USE_GRAD);

		NotificationCenter.getI.removeCallback (ClassLevelController.EVENT_MOUSE_DOWN, mouseDownToStart);
	}

	public override void FixedUpdate (){



		// base.FixedUpdate is not called here.
		if (isStarted && !ClassLevelController.LevelController.isPause) {




				// pauseGrad starts at -60, so the first stone falls after 71 steps. The reset to 1
				// to 9 then spaces stones 10 to 2 steps apart.
				if (++pauseGrad > 10) {
					pauseGrad = Random.Range (1, 10);   
					int posX = 0;
					if (isRandomGrad) {
						// countGrads shrinks together with the list, so a random pick always hits
						// a remaining column.
						posX = Random.Range (0, countGrads);    
					} else {
						// In fixed mode the indices come from arrRndX in order. An index past the
						// shrinking list, or past the end of the table, falls back to column 0.
						if (++indRndX < arrRndX.Length) {
							posX = arrRndX [indRndX];    
						} else {
							posX = 0;
						}
					}

					if (posX >= arrXGrad.Count) {
						posX = 0;
					}
					float valX = arrXGrad [posX];

					Vector2 posGrad = new Vector2 (valX, worldScreenSize.y + 0.2f);
					GameObject obj = Instantiate (itemGrad, posGrad, Quaternion.identity);
					obj.transform.position = posGrad;

					arrXGrad.RemoveAt (posX);

					// This is computed before the decrement. For example, with 40 columns and 20
					// left it shows 5, and the first stone shows 10.
					int procent = Mathf.RoundToInt (10f * countGrads / startCountGrad);

					textTimerW.text = procent.ToString ();
					textTimerB.text = procent.ToString ();

					if (--countGrads <= 0) {
						timerOver ();
					}

				}




		} 
	}

	/// <summary>
	/// Zeroing the remaining count makes the next spawn step end the disaster.
	/// </summary>
	public override void setTimer0(){
		base.setTimer0 ();
		countGrads = 0;
	}

	public override void stop(){
		base.stop ();
		setDisasterOver ();

		NotificationCenter.getI.removeCallback (ClassLevelController.EVENT_MOUSE_DOWN, mouseDownToStart);
	}

	public override void setDisasterOver(){
		base.setDisasterOver ();
		ClassObjGrad.Instance.startHideObj ();
	}

	public override void destroy(){
		// The listener is removed before base teardown so no callback reaches a destroyed icon.
		NotificationCenter.getI.removeCallback (ClassLevelController.EVENT_MOUSE_DOWN, mouseDownToStart);
		base.destroy ();
	}
}
