/*
 * Runs at game launch. It sets up promo links, sound test modes, the debug text and ads, and on
 * the first launch of the kids build it opens every level. It then goes straight to the menu, or
 * polls once a second, up to 12 times, for the menu ad to load. startMenu raises the stored launch
 * counters, including one counted only after a promo click, and loads the Menu scene.
 */
using UnityEngine;
using UnityEngine.UI;

    public class ClassPreloader : MonoBehaviour
    {

        public Text textDebug;
		
		public static string COUNT_GAME_LOADED = "COUNT_GAME_LOADED2";
		
		public static string COUNT_GAME_LOADED_FOR_RATE = "COUNT_GAME_LOADED_FOR_RATE";
		
		public static string IS_GAME_WAS_LOADED = "IS_GAME_WAS_LOADED";
		

    public static string COUNT_GAME_LOADED_AFTER_CLICK_PROMO = "COUNT_GAME_LOADED_AFTER_CLICK_PROMO2";


    void Start ()
    {
        ClassLinks.InitPromoLinks();

			ClassButMusic.TestMode ();
			ClassButSound.TestMode ();

				ClassFlags.IsShowDebug = PlayerPrefs.GetInt(ClassSliderSettings.SHOW_DEBUG) == 1;
				textDebug.gameObject.SetActive(ClassFlags.IsShowDebug);
			
			GoogleMobileAds.Api.MobileAds.Initialize ("YOUR_ADMOB_APP_ID");
            ClassAdMobeMenu.Instance.init();
			
			if(ClassFlags.IsKids){
					
					// IS_GAME_WAS_LOADED reads 0 until it is set, so the unlock runs only on the
					// first launch, while easy levels are switched on at every launch of the kids
					// build.
					if(PlayerPrefs.GetInt(IS_GAME_WAS_LOADED) == 0){
							openAllLevelsIfKids();
							
							PlayerPrefs.SetInt(IS_GAME_WAS_LOADED , 1);
					}
						ClassFlags.IsEasyLevels = true;
			}

      textDebug.text +=  "\nClassPreloader Start";

      waitAdsLoaded();
    }

    /// <summary>
    /// Number of polls made by waitAdsLoaded so far.
    /// </summary>
    private int timeStart;

    private void waitAdsLoaded()
    {
       if(!ClassFlags.IsWaitLoadAdsInLoading){
            startMenu();
            return;
        }
        textDebug.text +=  "\nClassPreloader waitAdsLoaded";

        if (ClassAdMobeMenu.Instance.menuAd != null)
        {
            if (!ClassAdMobeMenu.Instance.menuAd.IsLoaded())
            {
                // The 13th call gives up and opens the menu; retries go through Invoke by method
                // name, so the name must stay as it is.
                if (++timeStart < 13)
                {
                    textDebug.text += "\nЗагрузка рекламы: " + timeStart;
                    Invoke("waitAdsLoaded", 1);
                }
                else
                {
                    startMenu();
                }
            }
            else
            {
                startMenu();
            }
        }
        else
        {
            startMenu();
        }
    }

    public static int GetCountGameLoaded()
    {
        return PlayerPrefs.GetInt(COUNT_GAME_LOADED);
    }

    public static int GetCountGameLoadedForRate()
    {
        return PlayerPrefs.GetInt(COUNT_GAME_LOADED_FOR_RATE);
    }

			
			private void openAllLevelsIfKids(){
						// Starts at 2, leaving level 1 untouched, and sets the open and passed
						// keys to 1 and the NoSkipLevel key to 0 for each level.
						for(int i = 2 ; i <= ClassFlags.CountLevels;i++){
								PlayerPrefs.SetInt(ClassIconLevel.OpenLevel + i, 1);
								PlayerPrefs.SetInt(ClassIconLevel.NoSkipLevel + i, 0);
								PlayerPrefs.SetInt(ClassIconLevel.PassedLevel + i, 1);
						}
			}

    public static int GetCountGameLoadedAfterClickToPROMO()
    {
        return PlayerPrefs.GetInt(COUNT_GAME_LOADED_AFTER_CLICK_PROMO);
    }

    private void startMenu()
    {
        // Every path of waitAdsLoaded ends in one startMenu call, so each counter grows by exactly
        // one per launch.
        PlayerPrefs.SetInt(COUNT_GAME_LOADED, GetCountGameLoaded() + 1);
        PlayerPrefs.SetInt(COUNT_GAME_LOADED_FOR_RATE, GetCountGameLoadedForRate() + 1);
        
        if (ClassLinks.GetIsWasClickToPROMO())
        {
            PlayerPrefs.SetInt(COUNT_GAME_LOADED_AFTER_CLICK_PROMO, GetCountGameLoadedAfterClickToPROMO() + 1);
        }   
        ClassFade.LoadLevel("Menu", false);
    }
}
