/*
 * Sends Unity Analytics custom events for cross-promotion clicks. Each public method pairs an
 * event name with the screen it came from, and SendStatistic adds a single parameter keyed by that
 * screen whose value is the platform name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;

public class ClassStatistic : MonoBehaviour {
	static string CLICK_SNAILBOB2 = "CLICK_SNAILBOB2";

	static string CLICK_PANCHO = "CLICK_PANCHO";

	static string CLICK_PW = "CLICK_PW";
	static string MAIN_MENU = "MAIN_MENU";
	static string INTER_LEVEL = "INTER_LEVEL";
	static string LEVEL = "LEVEL";
	static string ANDROID = "ANDROID";
	static string IOS="IOS";


	public static void clickPWFromMainMenu(){
		SendStatistic (CLICK_PW, MAIN_MENU);
	}

	public static void clickPWFromInterLevel(){
		SendStatistic (CLICK_PW, INTER_LEVEL);
	}

	public static void clickPWFromLevel(){
		SendStatistic (CLICK_PW, LEVEL);
	}

	public static void clickSnailBobFromMainMenu()
	{
		SendStatistic (CLICK_SNAILBOB2, MAIN_MENU);
	}

	public static void clickSnailBobFromInterLevel()
	{
		SendStatistic (CLICK_SNAILBOB2, INTER_LEVEL);
	}

	public static void clickPanchoFromMainMenu()
	{
		SendStatistic (CLICK_PANCHO, MAIN_MENU);
	}

	public static void clickPanchoFromInterLevel()
	{
		SendStatistic (CLICK_PANCHO, INTER_LEVEL);
	}

	static void SendStatistic(string first, string second){
		// Every platform except iPhone reports as Android; for example, clickPWFromLevel on iOS
		// sends event CLICK_PW with {LEVEL: IOS}.
		var osType = ANDROID;
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			osType = IOS;
		}
		Analytics.CustomEvent(first, new Dictionary<string, object>
			{
				{ second, osType }
			}
		);
	}
}
