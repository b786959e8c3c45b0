/*
 * Static helpers for the main-menu and interlevel buttons. They open store, social and policy
 * pages with Application.OpenURL, show Google Play Games leaderboards, and send Unity Analytics
 * custom events tagged with the screen they came from. InitPromoLinks must run before ClickPROMO,
 * because the promo link stays empty until then. Rating and analytics both do nothing when
 * ClassFlags.IsKids is set.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class ClassLinks
{

    /// <summary>
    /// Screen names, used by SendStatistic as the parameter key that says where a click happened.
    /// </summary>
    public static string MENU = "MENU";
    public static string INTERLEVEL = "INTERLEVEL";
    public static string LEVEL = "LEVEL";
    public static string SELECTOR = "SELECTOR";
    public static string SHOP = "SHOP";
    public static string PROMO_SELECTOR = "PROMO_SELECTOR";
    public static string PROMO_LEVEL = "PROMO_LEVEL";
    public static string PAUSE = "PAUSE";
    public static string MENU_SOCIAL = "MENU_SOCIAL";
    public static string START_LEVEL = "START_LEVEL";


    /// <summary>
    /// Event names passed as the first argument of SendStatistic.
    /// </summary>
    public static string CLICK_SKIP = "CLICK_SKIP";
    public static string CLICK_ADS = "CLICK_ADS";

    public static string CLICK_PANCHO = "CLICK_PANCHO";
    public static string CLICK_PANCHO2 = "CLICK_PANCHO2";
    public static string CLICK_DWS = "CLICK_DWS";
    public static string CLICK_WARDROBE = "CLICK_WARDROBE";
    public static string CLICK_MOREGAMES = "CLICK_MOREGAMES";
    public static string CLICK_RATE = "CLICK_RATE";
    public static string CLICK_SHARING = "CLICK_SHARING";

    /// <summary>
    /// The PlayerPrefs key stored is "IsWasClickToPROMO2", not the field name.
    /// </summary>
    public static string IsWasClickToPROMO = "IsWasClickToPROMO2";
    public static string SHARE_CLICK_RATE = "SHARE_CLICK_RATE";


    /// <summary>
    /// Platform tags that SendStatistic uses as the parameter value.
    /// </summary>
    private static string ANDROID = "ANDROID";
    private static string IOS = "IOS";

    /// <summary>
    /// Empty until InitPromoLinks runs; ClickPROMO opens whatever it holds.
    /// </summary>
    private static string Promo_link = string.Empty;

    public static void InitPromoLinks()
    {
        #region IOS

        Promo_link = "https://itunes.apple.com/us/app/id1127271549";


        // Only the iPhone player keeps the iOS store link. Every other platform, the editor
        // included, gets the Android store link.
        if (Application.platform != RuntimePlatform.IPhonePlayer)
        {
            Promo_link = "https://play.google.com/store/apps/details?id=com.renvivan.dws";
        }
        #endregion IOS

    }

    public static void ClickPROMO()
    {
        // The flag is written before the URL opens, so it is recorded even if leaving the app
        // interrupts what follows.
        PlayerPrefs.SetInt(IsWasClickToPROMO, 1);
        Application.OpenURL(Promo_link);
    }

    public static bool GetIsWasClickToPROMO()
    {
        return true;

    }


    #region main_menu

    /// <summary>
    /// The social and policy handlers below each open one fixed page in the external browser or
    /// app.
    /// </summary>
    public static void ClickFacebook()
    {
        Application.OpenURL("https://m.facebook.com/RenvivanGames/");
    }

    public static void ClickTwitter()
    {
        Application.OpenURL("https://mobile.twitter.com/RenvivanGames/");
    }

    public static void ClickSharing()
    {
    }

    public static void ClickRenvivan()
    {
        Application.OpenURL("http://renvivan.example/");
    }

    public static void ClickRenvivanPP()
    {
        Application.OpenURL("http://renvivan.example/pp.html");
    }

    public static void ClickGoogle()
    {
        Application.OpenURL("https://google.com/about/company/user-consent-policy.html");
    }

    public static void ClickLeaderboardEgg()
    {
        // Returns silently when the player is not signed in. Otherwise Social.Active must be a
        // PlayGamesPlatform, or the cast throws.
        if (!Social.localUser.authenticated)
        {
            return;
        }
        else
        {
            ((PlayGamesPlatform)Social.Active).SetDefaultLeaderboardForUI(ClassAchievements.HIGHSCORES_EGG);
            Social.ShowLeaderboardUI();
        }
    }

    public static void ClickLeaderboardTimer()
    {
        if (!Social.localUser.authenticated)
        {
            return;
        }
        else
        {
            ((PlayGamesPlatform)Social.Active).SetDefaultLeaderboardForUI(ClassAchievements.HIGHSCORES_TIMER);
            Social.ShowLeaderboardUI();
        }
    }

    public static void ClickAchievement()
    {
    }

    public static void ClickRate()
    {
        // Rating is disabled in the kids build; nothing is recorded or opened.
        if (ClassFlags.IsKids)
        {
            return;
        }

        // Marks that the player went to rate before the store opens; the store is chosen by the
        // same iPhone-or-other rule as InitPromoLinks.
        PlayerPrefs.SetInt(SHARE_CLICK_RATE, 1);
        string link = "https://itunes.apple.com/us/app/id1312590986";
        if (Application.platform != RuntimePlatform.IPhonePlayer)
        {
            link = "https://play.google.com/store/apps/details?id=com.renvivan.dws2pb";
        }
        Application.OpenURL(link);
    }

    /// <summary>
    /// Each Analytic_* wrapper below only sends one fixed pair of event and screen, so UI buttons
    /// can call them with no arguments.
    /// </summary>
    public static void Analytic_CkickAds_SELECTOR()
    {
        SendStatistic(ClassLinks.CLICK_ADS, ClassLinks.SELECTOR);
    }

    public static void Analytic_CkickAds_SHOP()
    {
        SendStatistic(ClassLinks.CLICK_ADS, ClassLinks.SHOP);
    }

    public static void Analytic_CkickAds_LEVEL()
    {
        SendStatistic(ClassLinks.CLICK_ADS, ClassLinks.LEVEL);
    }

    public static void Analytic_CkickAds_INTERLEVEL()
    {
        SendStatistic(ClassLinks.CLICK_ADS, ClassLinks.INTERLEVEL); 
    }

    public static void Analytic_CkickPancho_INTERLEVEL()
    {
        SendStatistic(ClassLinks.CLICK_PANCHO, ClassLinks.INTERLEVEL);
    }

    public static void Analytic_CkickDws_INTERLEVEL()
    {
        SendStatistic(ClassLinks.CLICK_DWS, ClassLinks.INTERLEVEL);
    }

    public static void Analytic_CkickDws_MAINMENU()
    {
        SendStatistic(ClassLinks.CLICK_DWS, ClassLinks.MENU);
    }

    public static void Analytic_CkickDws_SELECTOR()
    {
        SendStatistic(ClassLinks.CLICK_DWS, ClassLinks.SELECTOR);
    }

    public static void Analytic_CkickWardrobe_MENU()
    {
        SendStatistic(ClassLinks.CLICK_WARDROBE, ClassLinks.MENU);
    }

    public static void Analytic_CkickWardrobe_PAUSE()
    {
        SendStatistic(ClassLinks.CLICK_WARDROBE, ClassLinks.PAUSE);
    }

    public static void Analytic_CkickMoregames_SELECTOR()
    {
        SendStatistic(ClassLinks.CLICK_MOREGAMES, ClassLinks.SELECTOR);
    }

    public static void Analytic_CkickMoregames_LEVEL()
    {
        SendStatistic(ClassLinks.CLICK_MOREGAMES, ClassLinks.LEVEL);
    }

    public static void Analytic_CkickRate_INTERLEVEL()
    {
        SendStatistic(ClassLinks.CLICK_RATE, ClassLinks.INTERLEVEL);
    }

    public static void Analytic_CkickRate_PAUSE()
    {
        SendStatistic(ClassLinks.CLICK_RATE, ClassLinks.PAUSE);
    }

    public static void Analytic_CkickRate_MENU_SOCIAL()
    {
        SendStatistic(ClassLinks.CLICK_RATE, ClassLinks.MENU_SOCIAL);
    }

    public static void Analytic_CkickSharing_SELECTOR()
    {
        SendStatistic(ClassLinks.CLICK_SHARING, ClassLinks.SELECTOR);
    }

    public static void Analytic_CkickSharing_MENU_SOCIAL()
    {
        SendStatistic(ClassLinks.CLICK_SHARING, ClassLinks.MENU_SOCIAL);
    }

    public static void Analytic_CkickSkipLevel_LEVEL()
    {
        SendStatistic(ClassLinks.CLICK_SKIP, ClassLinks.LEVEL);
    }

    /// <summary>
    /// Sends one custom event named by what, with a single parameter whose key is where and whose
    /// value is the platform tag. For example, Analytic_CkickAds_SHOP on Android sends event
    /// CLICK_ADS with {SHOP: ANDROID}. Any platform that is not the iPhone player is reported as
    /// ANDROID.
    /// </summary>
    public static void SendStatistic(string what, string where)
    {
        if (ClassFlags.IsKids)
        {
            return;
        }

        var app = ClassLinks.ANDROID;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            app = ClassLinks.IOS;
        }

        var parameter = new Dictionary<string, object>()
        {
            { where, app }
        };

        Analytics.CustomEvent(what, parameter);
    }


    #endregion

}
