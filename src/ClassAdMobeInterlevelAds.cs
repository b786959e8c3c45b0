/*
 * Lazily creates one between-level ad object from the "adMobeInterlevel" resource prefab and
 * exposes shared event names and a static after-level flag to other code. The Instance getter
 * instantiates the prefab the first time it is read and keeps the component it finds. Awake hides
 * the debug text when one is assigned. getIsNeedShowAds answers 2 for every level number.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class ClassAdMobeInterlevelAds : MonoBehaviour
{

	public static string ADS_INTERLEVEL_SOME_EVENT = "ADS_INTERLEVEL_SOME_EVENT";
	/// <summary>
	/// The field name and its value differ, so listeners must subscribe with the string
	/// "ADS_CLOSED", not with the field's name.
	/// </summary>
	public static string ADS_OVER = "ADS_CLOSED";

	private static ClassAdMobeInterlevelAds m_Instance;
	public static ClassAdMobeInterlevelAds Instance {
		get {
			if (m_Instance == null) {
				GameObject interlevelAds = Instantiate (Resources.Load ("adMobeInterlevel")) as GameObject;
				m_Instance = interlevelAds.GetComponent<ClassAdMobeInterlevelAds> ();
			}
			return m_Instance;
		}
	}

	public int сounterInterLevelHappen = 0;
	private int fullCounterAdMobeAfterLevel;
	private int fullCounterUnityAdsAfterLevel;
	private int countTextStr = 0;
	private float timer5min = 300;
	/// <summary>
	/// Static, so every instance shares one value and it outlives any single instance.
	/// </summary>
	public static bool IsWasAdsAfterLevel = false;
	private InterstitialAd interstitialAd;
	public Text consol;
	public bool isFirstLoadWas = false;
	private float lastTimeAdsShowed;
	private bool isLoadFailedHandle = false;
	private bool isAdLoadedHandle = false;
	private bool isAdClosedHandle = false;

	private void Awake ()
	{
		if (consol != null) {
			consol.gameObject.SetActive (false);
		}
	}

	public void init ()
	{
	}

	private void loadAds ()
	{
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

	public int getIsNeedShowAds (int numLevel)
	{
		return 2;
	}

	public void showAdMobeAfterLevel ()
	{
	}

	public void showVideoAdsAfterLevel ()
	{
	}

	public void addCountInterLevelHappened ()
	{
	}

	private void showTextConsol (string text)
	{
	}
}
