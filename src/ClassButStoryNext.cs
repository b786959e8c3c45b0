/*
 * Start clears IsBtnPress; startLevel_1 sets it, stops the music, stores 1 under
 * ClassIconLevel.IsStoryWas and loads build index 1 through ClassFade.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ClassButStoryNext : MonoBehaviour{

	public static bool IsBtnPress;


	void Start(){
		IsBtnPress = false;
	}

	public void startLevel_1(){
		IsBtnPress = true;

		ClassMusic.StopMusic();
		PlayerPrefs.SetInt(ClassIconLevel.IsStoryWas, 1);

		ClassFade.LoadLevelByInd(1, true);
	}

}
