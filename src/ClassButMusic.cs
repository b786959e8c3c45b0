/*
 * Music on/off button whose state is saved in PlayerPrefs under MUSIC_IDSAVE, with 1 meaning off;
 * each change of mode mutes or unmutes ClassMusic.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ClassButMusic : ClassBaseButtonOnOff {

	public static string MUSIC_IDSAVE = "MUSIC_IDSAVE";  //игровые настройки - звук вкл выкл

	public override void Start () {
		base.Start();

		// Inverted here because changeMode flips it back: a saved 1 gives 0, then changeMode
		// switches to off and saves 1 again. A missing key reads as 0, so music starts on.
		isModeOff = Mathf.Abs(PlayerPrefs.GetInt(MUSIC_IDSAVE) - 1);
		changeMode();
	}

	public override void changeMode(){
		base.changeMode();

		PlayerPrefs.SetInt(MUSIC_IDSAVE, isModeOff);
	}

	//Применяем на старте нужные опции
	public static void TestMode(){
		// Same inversion without a button: a saved 1 gives 0, which mutes.
		int oldVal = Mathf.Abs(PlayerPrefs.GetInt(MUSIC_IDSAVE) - 1);
		if(oldVal == 0)
			ClassMusic.SetIsMute(true);
		else
			ClassMusic.SetIsMute(false);
	}

	public override void setModeOn(){
		base.setModeOn();

		ClassMusic.SetIsMute(false);
	}

	public override void setModeOff(){
		base.setModeOff();

		ClassMusic.SetIsMute(true);
	}
}
