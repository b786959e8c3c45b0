/*
 * Static front end to one message slider loaded from the "sliderYesNo" resource. Each Show method
 * creates the object on first use, keeps it in a static field and forwards text or picture
 * settings to the ClassSliderYesNo under Canvas/PanelMove. Show can also start a real-time timer
 * that closes the slider, and a later Show cancels a pending timer. Destruction clears the field,
 * so the next call creates a fresh copy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ClassSliderYesNoMain : MonoBehaviour {

	/// <summary>
	/// Null until the first Show call and again after the object is destroyed.
	/// </summary>
	public static ClassSliderYesNoMain SliderYesNoMain;

	public static void Show(string text, bool isShowOk = true, bool isShowClose = true, bool isStartWithMove = true, int timeWaitToClose = 0, int fontSize = 30)
	{
		if (SliderYesNoMain == null) {
			// Created on first use; each Show method repeats the same check.
			GameObject obj = GameObject.Instantiate (Resources.Load ("sliderYesNo")) as GameObject;
			SliderYesNoMain = obj.GetComponent<ClassSliderYesNoMain> ();
		}
		SliderYesNoMain.setText (text, isShowOk, isShowClose, isStartWithMove, fontSize);
		// A new message drops the last one's timer. Zero or negative means no automatic close.
		SliderYesNoMain.StopCoroutine ("waitClose");
		if (timeWaitToClose > 0) {
			SliderYesNoMain.startAutomaticClose (timeWaitToClose);
		}
	}

	public static void ShowPicNoBreakGood()
	{
		if (SliderYesNoMain == null) {
			GameObject obj = GameObject.Instantiate (Resources.Load ("sliderYesNo")) as GameObject;
			SliderYesNoMain = obj.GetComponent<ClassSliderYesNoMain> ();
		}
		SliderYesNoMain.showPicNoBreakGood ();
	}

	public static void ShowPicSkip ()
	{
		if (SliderYesNoMain == null) {
			GameObject obj = GameObject.Instantiate (Resources.Load ("sliderYesNo")) as GameObject;
			SliderYesNoMain = obj.GetComponent<ClassSliderYesNoMain> ();
		}
		SliderYesNoMain.showPicSkip ();
	}

	void startAutomaticClose (int timeWaitToClose)
	{
		// Started by name so that StopCoroutine("waitClose") in Show can cancel it.
		StartCoroutine ("waitClose", timeWaitToClose);
	}

	IEnumerator waitClose(int timeWaitToClose)
	{
		// The real-time wait keeps counting while time scale is zero, so a value of 3 closes after
		// three wall-clock seconds even during a pause.
		yield return new WaitForSecondsRealtime (timeWaitToClose);
		Close ();
	}

	public static void Close()
	{
		// Does nothing when no slider exists.
		if (SliderYesNoMain != null) {
			SliderYesNoMain.close ();
		}
	}

	void showPicNoBreakGood()
	{
		// Canvas/PanelMove is looked up on every call, and every forwarding method depends on
		// those two child names.
		transform.Find ("Canvas").Find ("PanelMove").GetComponent<ClassSliderYesNo> ().showPicNoBreakGood ();
	}

	void showPicSkip()
	{
		transform.Find ("Canvas").Find ("PanelMove").GetComponent<ClassSliderYesNo> ().showPicSkip ();
	}

	void setText(string text, bool isShowOk = true, bool isShowClose = true, bool isStartWithMove = true, int fontSize = 30)
	{
		transform.Find ("Canvas").Find ("PanelMove").GetComponent<ClassSliderYesNo> ().setText (text, isShowOk, isShowClose, isStartWithMove, fontSize);
	}

	void close()
	{
		transform.Find ("Canvas").Find ("PanelMove").GetComponent<ClassSliderYesNo> ().clickClose ();
	}

	void OnDestroy()
	{
		// Clears the static reference so a destroyed slider is never reused.
		SliderYesNoMain = null;
	}
}
