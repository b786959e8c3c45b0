/*
 * Lazily instantiates a single menu ad object from the "adMobeMenu" resource prefab and keeps its
 * component in a static field, so later reads of Instance reuse it. Awake hides the optional debug
 * text when one is assigned.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class ClassAdMobeMenu:MonoBehaviour {

	public static string ADS_MENU_CLOSED = "ADS_MENU_CLOSED";

	private static ClassAdMobeMenu m_Instance;
	public static ClassAdMobeMenu Instance {
		get {
			if (m_Instance == null) {
				GameObject prefabMenuAds = Resources.Load ("adMobeMenu") as GameObject;
				m_Instance = Instantiate (prefabMenuAds).GetComponent<ClassAdMobeMenu> ();
			}
			return m_Instance;
		}
	}

	public InterstitialAd menuAd;
	/// <summary>
	/// Static, so the shown-in-menu flag is shared by all instances and is independent of which one
	/// exists.
	/// </summary>
	public static bool IsAdMobeWasShowInMainMenu;
	public bool isFirstLoadWas=false;
	public Text consol; 
	private int countTextStr = 0;
	private bool isLoadFailedHandle = false;
	private bool isAdLoadedHandle = false;
	private bool isAdClosedHandle = false;
	private bool isLoading = false;

	private void Awake(){
		if (consol != null) {
			consol.gameObject.SetActive (false);
		}
	}
	public void init(){
	}
	private void LoadAds(){
	}
	private void HandleOnAdFailedToLoad (object sender, System.EventArgs args)
	{
	}

	private void HandleOnAdLoaded (object sender, System.EventArgs args)
	{
	}

	private void HandleOnAdClosed (object sender, System.EventArgs args)
	{
	}

	private void LateUpdate ()
	{
	}

	public void showAds(){
	}

	private void showTextConsol(string text){
	}
}
