/*
 * Signs the player into Google Play Games from a menu button. It also signs in again on its own at
 * later launches once a sign-in has succeeded. Start or a tap calls gameCenterActivate, which
 * locks the button, activates the Play Games platform and, after a short wait, asks
 * Social.localUser to authenticate. A success goes to successAutorisation; a failure only unlocks
 * the button. The static IsAutomaticConnect flag decides whether a success shows the sign-in
 * slider: automatic attempts stay silent and taps show it.
 */
using System.Collections;
using System.Collections.Generic;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class ClassButtonGooglePlay : ClassBaseButton
{
    public static ClassButtonGooglePlay buttonGooglePlay;
    /// <summary>
    /// PlayerPrefs key set to 1 after a successful sign-in. GetInt returns 0 while the key is
    /// absent, so a first launch never connects on its own.
    /// </summary>
    public static string GooglePlayWasAutorize = "GooglePlayWasAutorize2";
    public GameObject slider;
    private static bool IsAutomaticConnect;
    public Button butOwn;

    public override void Start()
    {
        base.Start();
        buttonGooglePlay = this;
        // автовход в акк, если было подключение при прошлом входе
        if (PlayerPrefs.GetInt(GooglePlayWasAutorize) == 1 && !Social.localUser.authenticated)
        {
            IsAutomaticConnect = true;
            gameCenterActivate();
        }
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        base.OnPointerUp(eventData);
        // A tap always counts as manual, so a success that starts here shows the slider.
        IsAutomaticConnect = false;
        if (!Social.localUser.authenticated)
        {
            gameCenterActivate();
        }
        else
        {
            successAutorisation();
        }
    }

    private void Update()
    {
    }

    private void gameCenterActivate()
    {
        butOwn.interactable = false;

        PlayGamesPlatform.Activate();
        StartCoroutine(waitAutorisation());
    }

    IEnumerator waitAutorisation()
    {
        // Waits 20 fixed-update steps after activation before asking to authenticate.
        for (int ind = 0; ind < 20; ++ind)
            yield return new WaitForFixedUpdate();

        gameCenterAutorisation();
    }

    private void gameCenterAutorisation()
    {
        Social.localUser.Authenticate(success =>
        {
            if (success)
            {
                Debug.Log("Authentication successful");

                string userInfo = "Username: " + Social.localUser.userName + "\nUser ID: " + Social.localUser.id + "\nIsUnderage: " + Social.localUser.underage;
                Debug.Log(userInfo);
                successAutorisation();
            }
            else
            {
                Debug.Log("Authentication failed");
                if (butOwn != null)
                {
                    butOwn.interactable = true;
                }
            }
        });
    }

    private void successAutorisation()
    {
        Debug.Log("ClassButtonGooglePlay successAutorisation");
        if (butOwn != null)
        {
            butOwn.interactable = true;
        }

        if (!IsAutomaticConnect)
        {
            Debug.Log("ClassButtonGooglePlay showSlider");
            // отобразить слайд о входе с окном предложения о сохранении игрового счета
            if (buttonGooglePlay != null)
            {
                Instantiate(Resources.Load("sliderGPG"));
            }
        }

        // Stored after every success, including a tap while already signed in, so the next Start
        // reconnects on its own.
        PlayerPrefs.SetInt(GooglePlayWasAutorize, 1);
    }

    public override void destroy()
    {
        buttonGooglePlay = null;
        base.destroy();
    }
}
