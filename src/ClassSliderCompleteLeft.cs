/*
 * Panel that slides in from the left edge of the screen and opens a store page. It shows only the
 * store button for the current platform. The whole panel is hidden unless the flag allows it, the
 * level is 4 or higher and a reward ad is available.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassSliderCompleteLeft : ClassSliderCompleteRight {

	public Button butGooglePlay;
	public Button butAppStore;
	public Button butIconPancho;

	public override void Start() {
		base.Start ();
		// Overrides the 0 set in base.Start, so the slide-in steps at counts 2 and 30 in Update
		// run 12 frames later than on the right panel.
		timerStart = -10;

		bool iOS = Application.platform == RuntimePlatform.IPhonePlayer;

		butAppStore.gameObject.SetActive (iOS);
		butGooglePlay.gameObject.SetActive (!iOS);
		gameObject.SetActive (ClassFlags.IsShowButtonsSeeAds);

        if (ClassLevelController.NumLevel < 4 || !ClassAdMobeReward.isAdAvai ()) {
            
            gameObject.SetActive (false);
        }

        
    }


	public void clickButAppstore() {
		clickIconPancho ();
	}

	public void clickButGoogle() {
		clickIconPancho ();
	}

	/// <summary>
	/// Both store buttons lead here. The URL is chosen by platform and the click is recorded before
	/// the page opens.
	/// </summary>
	public void clickIconPancho(){
		print ("ClassSliderCompleteLeft clickIconPancho");
		string url="https://play.google.com/store/apps/details?id=com.example.AmigoPancho1G";

		bool iOS = Application.platform == RuntimePlatform.IPhonePlayer;
		if (iOS) {
			url="https://itunes.apple.com/us/app/amigo-pancho/id000000000?mt=8&ign-mpt=uo%3D4";
		}

		ClassStatistic.clickPanchoFromInterLevel ();
		Application.OpenURL (url);
	}


    public override Vector3 getPointOutOfScreen() {
		// For example, a rect 400 wide gives 4, so the panel starts 4 units left of x = 0.
		float width = GetComponent<RectTransform>().rect.size.x/100;

        float trueX = -width;

        return new Vector3(trueX, transform.position.y, transform.position.z);
    }

}
