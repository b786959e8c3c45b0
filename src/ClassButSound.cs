/*
 * Sound on/off button built like the music one: the state saved under SOUND_IDSAVE, with 1 meaning
 * off, drives ClassSound mute.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ClassButSound : ClassBaseButtonOnOff {
	public static string SOUND_IDSAVE = "SOUND_IDSAVE";

	public override void Start () {
		base.Start();

		// Inverted so that the following changeMode restores the saved state and applies the mute;
		// a missing key gives 0, so sound starts on.
		isModeOff = Mathf.Abs(PlayerPrefs.GetInt(SOUND_IDSAVE) - 1);
		changeMode();
	}

	public override void changeMode(){
		base.changeMode();

		PlayerPrefs.SetInt(SOUND_IDSAVE, isModeOff);
	}

	//Применяем на старте нужные опции
	public static void TestMode(){
		// Reads the saved state without a button: a saved 1 yields 0 and mutes.
		int oldVal = Mathf.Abs(PlayerPrefs.GetInt(SOUND_IDSAVE) - 1);
		if(oldVal == 0)
			ClassSound.SetIsMute(true);
		else
			ClassSound.SetIsMute(false);
	}

	public override void setModeOn(){
		base.setModeOn();

		ClassSound.SetIsMute(false);
	}

	public override void setModeOff(){
		base.setModeOff();

		ClassSound.SetIsMute(true);
	}
}
