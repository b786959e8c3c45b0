/*
 * Bridges the game to ad and payment calls on the Android activity and turns their string
 * callbacks into rewards and notifications. showVideoAds records why a video was requested, then
 * loadAd asks the activity to load a banner, an interstitial or a reward video by id.
 * OnShowAdSuccess later applies the reward through OnAdReward and posts ADS_VIDEO_SOME_EVENT. The
 * object survives scene loads and registers itself as the singleton in Awake. Static helpers also
 * walk a GameObject hierarchy to log paths or to find and toggle objects by name.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public class ClassAdMobeReward : MonoBehaviour
{

	public static string ADS_END_IF_BY_WARD = "ADS_END_IF_BY_WARD";
	public static string ADS_VIDEO_SOME_EVENT = "ADS_VIDEO_SOME_EVENT";

	private static ClassAdMobeReward m_Instance;
	public static ClassAdMobeReward Instance {
		get {
			if (m_Instance == null) {
				GameObject prefabRewardAds = Resources.Load ("adMobeReward") as GameObject;
				m_Instance = Instantiate (prefabRewardAds).GetComponent<ClassAdMobeReward> ();

			}
			return m_Instance;
		}
	}

	private RewardBasedVideoAd rewardBasedVideo;
	public static bool IsAdsReadyToShow = false;
	public Text consol;
	private bool isFirstLoadWas = false;
	private bool isInitWas = false;
	private int countTextStr = 0;
	private bool isLoadFailedHandle;
	private bool isAdLoadedHandle;
	private bool isAdClosedHandle;
	private bool isAdRewardedHandle;
	private bool isPressSkip = false;
	private bool isWardByAds=false;

	public static bool isDebug = false;

	private void Awake ()
	{
		DontDestroyOnLoad (gameObject);
		// An instance already placed in a scene becomes the singleton here, so the Instance getter
		// does not load a second copy from the prefab.
		m_Instance = this;
		IsAdsReadyToShow = isAdAvai ();
		mLog ("callback=" + gameObject.name);
		if (consol != null) {
			consol.gameObject.SetActive (false);
		}
	}

	public void init ()
	{
	}

	private void initAds ()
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

	private void HandleRewarded (object sender, System.EventArgs args)
	{
	}

	private void LateUpdate ()
	{
	}

	public bool GetIsReadyToShowVideoAd ()
	{
		return isAdAvai();
	}

	public void showVideoAds (bool isSkip = false, bool isWardrobeBuy = false)
	{
		// Both flags stay set until the next showVideoAds call, and OnAdReward reads them to pick
		// the reward. Id 1 is above 0, so loadAd takes the reward-video branch.
		isPressSkip = isSkip;
		isWardByAds=isWardrobeBuy;
		loadAd(1);
	}

	private void showTextConsol (string text)
	{
	}

	public void OnAdReward ()
	{
		// A wardrobe purchase only posts ADS_END_IF_BY_WARD and skips both other outcomes.
		// Otherwise a skip request wins the level, and a plain request grants 1000 coins with a
		// sound.
		if (isWardByAds) {
			NotificationCenter.getI.postNotification (ADS_END_IF_BY_WARD, this);
			return;
		}

		if (isPressSkip) {
			ClassLevelController.LevelController.levelWinFromSkip ();
		} else {
			ClassCoins.Instance.addCoins (1000);
			ClassSound.InitAndPlay ("moneyReceive", 0.5f, true, false);
		}
	}

	public static void GetTransform (GameObject gameObject)
	{

		String gameObjectName = gameObject.name;
		Debug.Log (gameObjectName + " GetTransform begin -----------------------------------");
		// Includes the object itself and its inactive descendants. The array is fetched again on
		// every pass, so each pass repeats the full hierarchy query.
		int length = gameObject.GetComponentsInChildren<Transform> (true).Length;
		for (int i = 0; i < length; i++) {
			Transform t = gameObject.GetComponentsInChildren<Transform> (true) [i].transform;

			// 获取所有父节点  
			string tempName = t.name;
			// Climbs past gameObject to the top of the scene. With gameObject "Panel", a child
			// "Button" under "Panel" under "Canvas" logs "Canvas/Panel/Button".
			while (t.parent != null) {
				t = t.parent;
				tempName = t.name + "/" + tempName;
			}
			Debug.Log (tempName);
		}
		Debug.Log (gameObjectName + " GetTransform end -----------------------------------");

	}

	//根据物体名反向获取物体父节点名--Text类型
	public static void GetUITextHave (GameObject gameObject)
	{
		String gameObjectName = gameObject.name;
		Debug.Log (gameObjectName + " GetUITextHave----------------------- begin");
		int length = gameObject.GetComponentsInChildren<Text> (true).Length;
		for (int i = 0; i < length; i++) {
			Transform t = gameObject.GetComponentsInChildren<Text> (true) [i].transform;
			// 获取所有父节点  
			string tempName = t.name;
			while (t.parent != null) {
				t = t.parent;
				tempName = t.name + "/" + tempName;
			}
			Debug.Log (gameObject.GetComponentsInChildren<Text> (true) [i].text + "--" + tempName);
		}
		Debug.Log (gameObjectName + " GetUITextHave--------------------- end");
	}

	/// <summary>
	/// 根据物体名找到返回物体对象
	/// </summary>
	/// <returns>The game object.</returns>
	/// <param name="parent">Parent.</param>
	/// <param name="name">Name.</param>
	public static GameObject FindGameObject (GameObject parent, string name)
	{
		// Searches depth-first, parent before children. Returns the first object in that order
		// whose name matches, parent itself included, or null when none does.
		if (parent.name == name) {
			return parent;
		}
		for (int i = 0; i < parent.transform.childCount; i++) {
			GameObject target = FindGameObject (parent.transform.GetChild (i).gameObject, name);
			if (target != null) {
				return target;
			}
		}
		return null;
	}

	public static GameObject SetGameObjectActive (GameObject parent, string name, bool active)
	{
		GameObject target = null;
		if (parent.name == name) {
			target = parent;
		}
		// A match among descendants replaces a match on parent. If parent and a child are both
		// named "X", only the child is toggled, and at most one object changes.
		for (int i = 0; i < parent.transform.childCount; i++) {
			GameObject temp = FindGameObject (parent.transform.GetChild (i).gameObject, name);
			if (temp != null) {
				target = temp;
				break;
			}
		}
		if (target != null) {
			target.SetActive (active);
		}
		return target;
	}

	public static void SetGameObjectActiveCircle (GameObject parent, string name, bool active)
	{
		// Toggles every matching object, parent and inactive ones included, where
		// SetGameObjectActive toggles only one.
		int length = parent.GetComponentsInChildren<Transform> (true).Length;
		for (int i = 0; i < length; i++) {
			Transform t = parent.GetComponentsInChildren<Transform> (true) [i].transform;
			if (t.name.Equals (name)) {
				t.gameObject.SetActive (active);
			}
		}
	}

	/// <summary>
	/// Call Back Result
	/// </summary>
	/// <param name="adId">状态码</param>
	public void OnShowAdSuccess (string adId)
	{
		Debug.Log ("OnShowAdSuccess------------" + adId);
		// Only a positive id grants the reward. Text that is not an integer makes int.Parse throw
		// before the notification is posted.
		if (int.Parse (adId) > 0) {
			OnAdReward ();
		}
		// Posted for success and failure alike, so listeners learn that the ad ended but not how.
		NotificationCenter.getI.postNotification (ADS_VIDEO_SOME_EVENT, this);
	}

	public void OnShowAdFail (string adId)
	{
		Debug.Log ("OnShowAdFail------------" + adId);
		NotificationCenter.getI.postNotification (ADS_VIDEO_SOME_EVENT, this);
	}


	/// <summary>
	/// adId=-1 banner
	/// adId=0 Interstitial
	/// else reward
	/// </summary>
	/// <param name="adId">广告id</param>
	public static void loadAd(int adId)
	{
		Debug.Log("ggad:loadAd-"+adId+isAdAvai().ToString());
		// When ads are unavailable, only reward requests (id above 0) show a toast. Banner and
		// interstitial requests return silently.
		if(!isAdAvai())
		{
			if (adId > 0)
			{
				try {
					AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
					AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
					jo.Call("toast", new System.Object[]{"暂无广告"});
				} catch (Exception e) {
					Debug.Log("toast ERROR");
				}
			}
			return ;
		}
		try {
			// Ids other than -1 and 0, including negatives such as -2, fall through to the
			// reward-video call. The id itself is passed on as the argument.
			if (adId == -1)
			{
				AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
				jo.Call("loadBannerAd",new System.Object[]{adId});

			}else if (adId == 0)
			{
				AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
				jo.Call("loadInterstitialAd",new System.Object[]{adId});

			}else {
				AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
				jo.Call("loadRewardVideoAd",new System.Object[]{adId});
			}
		}
		catch (Exception e)
		{
			// A failing Java call is only logged, so the caller gets no signal.
			Debug.Log("loadad ERROR");
		}
	}

	public void OnPaySuccess(string payId)
	{
		Debug.Log("OnPaySuccess="+payId);
		// Only success reaches the purchaser, with the id parsed from text. Failure and cancel are
		// just logged.
		Purchaser.ObjectPurchaser.OnPurchaseSuccess(int.Parse(payId));
	}

	public void OnPayFail(string payId)
	{
		Debug.Log("OnPayFail="+payId);
	}
	public void OnPayCancel(string payId)
	{
		Debug.Log("OnPayCancel="+payId);
	}


	public static void pay(int payId)
	{
		try {
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.Call("pay",new System.Object[]{payId});
		} catch (Exception e) {
			Debug.Log("pay ERROR");
		}
	}

	/**
	 * 广告可用
	 * @return
	 */
	public static bool isAdAvai() {
		// Returns true unconditionally, so loadAd always goes on to the native call and
		// IsAdsReadyToShow starts true.
		return true;
	}

	/***
	 * 退出弹窗是否可以使用
	 * @return
	 */
	public static bool needGameExitPopup() {
		return false;
	}

	/***
	 * 游戏退出
	 */
	public static void QuitGame() {
		try {
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.Call("exitGame");

		} catch (Exception e)
		{
			Debug.Log("exitGame error");

		}

	}

	/***
	 * log日志
	 * @param s
	 */
	public static void mLog(string s) {
		Debug.Log( "ggad:" + s);
	}
}
