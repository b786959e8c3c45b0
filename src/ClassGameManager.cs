/*
 * A lazily created plain-class singleton that picks between low and full image variants by device
 * capability. It also answers whether a back press should act on the scene, and reloads the last
 * level.
 */
using UnityEngine;

public class ClassGameManager
{

	static private ClassGameManager m_instance;

	public bool isLowDevice = true;

	public static ClassGameManager Instance {
		get {
			if (m_instance == null) {
				m_instance = new ClassGameManager ();
				// The class is not a MonoBehaviour, so Unity never calls Awake; the getter calls
				// it by hand.
				m_instance.Awake ();
			}

			return m_instance;
		}
	}

	/// <summary>
	/// On a full device every "_low" is removed, wherever it appears. On a low device the suffix is
	/// appended if missing. For example, "tree" becomes "tree_low" on a low device, and "tree_low"
	/// becomes "tree" on a full one.
	/// </summary>
	public string getRealNameImageForDevice(string nameImage){
		if (!isLowDevice) {
			nameImage = nameImage.Replace ("_low", string.Empty); 

		} else if(!nameImage.EndsWith("_low")){
			nameImage += "_low"; 
		}

		return nameImage;

	}

	void Awake ()
	{
		m_instance = this;
		// A device counts as low if its maximum texture size is exactly 2048, or if both screen
		// sides are under the frontier.
		if (SystemInfo.maxTextureSize == 2048 || (Screen.width < ClassConstants.LOW_DEVICE_FRONTIER && Screen.height < ClassConstants.LOW_DEVICE_FRONTIER)) {
			isLowDevice = true;
		} else {
			isLowDevice = false;
		}
	}


	public static bool IsBackBtnDownWas;

	public static bool GetIsBackButtonHappenForSience(){
		
		// True only when the flag is set and no menu or promo is open.
		return TestIfPressAndroidBackButton () && GetCountDialodWindows() == 0;

	}

	public static int GetCountDialodWindows(){
		int numOfBaseMenusInStack = ClassBaseMenuSlider.ArrBaseMenuSliders.Count;
		if(ClassPlayFreeInLevel.IsPromoActive){
			// An active promo counts as one extra open dialog.
			numOfBaseMenusInStack++;
		}
		return numOfBaseMenusInStack;
	}

	public static bool TestIfPressAndroidBackButton(){

		return IsBackBtnDownWas;
	}

	public static void GoBackSience(){
		// An empty stored name means the last level is reloaded by its index instead.
		if (ClassFade.NameLastLevel == string.Empty) {
			ClassFade.LoadLevelByInd (ClassFade.NumLastLevel, true);
		} else {
			ClassFade.LoadLevel (ClassFade.NameLastLevel, true);
		}
	}


}
