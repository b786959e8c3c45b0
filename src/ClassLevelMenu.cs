/*
 * Level HUD held as a lazy singleton: static calls from the level controller instantiate the
 * "levelMenu" prefab when no instance exists, so they work even before this scene's menu has
 * started. Start requests a rewarded ad and, after one fixed step, sets which buttons show, based
 * on the level number. Static helpers show or hide the disaster timer, hide or show two optional
 * objects to match, and fade buttons in and out. The back button opens the pause slider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ClassLevelMenu : MonoBehaviour
{
    /// <summary>
    /// If no instance exists, creates one from the prefab and calls Awake directly, so the timer
    /// text is found before the instance is returned.
    /// </summary>
    private static ClassLevelMenu Instance
    {
        get
        {
            if (m_Instance == null)
            {

                m_Instance = ((GameObject)GameObject.Instantiate(Resources.Load("levelMenu"))).GetComponent<ClassLevelMenu>();
                m_Instance.Awake();
            }

            return m_Instance;
        }
    }

    ///кнопки
    public Button butPause;
    public Button butAds;
    public Button butIconPromo;
    public Button butShop; 
    public Button butSkip;
    public GameObject scores;


    /// <summary>
    /// Set in Awake and again in waitStart; the level controller calls showSliderCompleteLevel on
    /// it directly.
    /// </summary>
    public static ClassLevelMenu m_Instance;
    
    //отображение номера уровня
    public Text textLevel;
    public Text textLevelBlack;//черное на белых щитах
    private Text textTimerDisaster;

    //все что в скриптах
    public AudioClip soundClick;
    public AudioClip soundClickIcon;
    [HideInInspector]
    public AudioSource audioSours;

    /// <summary>
    /// Hidden while the disaster timer shows and shown again when it hides; either one may be null.
    /// </summary>
    public GameObject objForHideIfRunTimer1;
    public GameObject objForHideIfRunTimer2;

    // Use this for initialization
    private void Start()
    {
        ClassAdMobeReward.loadAd(-1);

        StartCoroutine(waitStart());
    }

    /// <summary>
    /// Waits one fixed step before setting up the buttons for the level.
    /// </summary>
    IEnumerator waitStart()
    {
        yield return new WaitForFixedUpdate();

        m_Instance = this;
        //уровень начинается без скипов и реклам
        if (ClassLevelController.NumLevel < 3)
        {
            butAds.gameObject.SetActive(false);
            butShop.gameObject.SetActive(false);
            butSkip.gameObject.SetActive(false);
            butIconPromo.gameObject.SetActive(false);
        }
        else
        {
            bool isAdsCross = ClassLevelController.NumLevel % 2 == 0;
            butAds.gameObject.SetActive(isAdsCross);
            butIconPromo.gameObject.SetActive(false);
        }

        butSkip.image.enabled = true;
    }

    private void Update()
    {
        // Checked every frame; each time it returns true, another pause slider is instantiated.
        if (ClassGameManager.GetIsBackButtonHappenForSience())
        {
            ShowSliderPause();
            return;
        }
    }

    /// <summary>
    /// Looks up the timer text under Canvas/timer, so the static timer calls work at once. The
    /// timer starts hidden.
    /// </summary>
    private void Awake()
    {
        m_Instance = this;
        textTimerDisaster = m_Instance.transform.Find("Canvas").Find("timer").GetComponent<Text>();
        HideDisasterTimer();
    }

    public void onClickPause()
    {
        ShowSliderPause();
    }

    public static void ShowSliderPause()
    {
        GameObject.Instantiate(Resources.Load("sliderPause"));
    }

    //Победа - в игре и пропуске
    public void showSliderCompleteLevel()
    {
        StartCoroutine(waitShowSliderCompleteLevel());
    }

    IEnumerator waitShowSliderCompleteLevel()
    {
        // The completion slider appears one fixed step after the request.
        yield return new WaitForFixedUpdate();
        GameObject.Instantiate(Resources.Load("sliderCompleteLevel"));
    }


    public void onClickWardrobe()
    {
        // Stores the level so the shop knows where it was opened from.
        ClassSliderPause.NumLevelIfWardrobeFromGame = ClassLevelController.NumLevel;
        ClassLevelController.SHOP_WARDROBE();
    }

    public static void ShowDisasterTimer(int value)
    {
        // Goes through Instance, so calling this creates the menu when none exists.
        Instance.textTimerDisaster.enabled = true;

        Instance.textTimerDisaster.text = value.ToString();
        if (Instance.objForHideIfRunTimer1 != null)
        {
            Instance.objForHideIfRunTimer1.SetActive(false);
        }

        if (Instance.objForHideIfRunTimer2 != null)
        {
            Instance.objForHideIfRunTimer2.SetActive(false); 
        }
    }

    public static void HideDisasterTimer()
    {
        Instance.textTimerDisaster.enabled = false;
        Instance.textTimerDisaster.text = string.Empty;
        if (Instance.objForHideIfRunTimer1 != null)
        {
            Instance.objForHideIfRunTimer1.SetActive(true);
        }

        if (Instance.objForHideIfRunTimer2 != null)
        {
            Instance.objForHideIfRunTimer2.SetActive(true);
        }
    }

    public static void HideShowButton(Button but, bool valueIsShow)
    {
        // Does nothing for a null button or for an unchanged enabled state, so repeated calls
        // don't restart the fade. The button needs a ClassBaseButton.
        if (but == null)
        {
            return;
        }

        if (but.enabled == valueIsShow)
        {
            return;
        }
        but.enabled = valueIsShow;
        if (valueIsShow)
        {
            but.GetComponent<ClassBaseButton>().startAlphaTo1(false, 0.05f);
        }
        else
        {
            but.GetComponent<ClassBaseButton>().startAlphaTo0(false, 0.05f);
        }
    }

    public static void HideShowAllButtons(bool valueIsShow)
    {
        // The promo button is not part of this set.
        HideShowButton(Instance.butPause, valueIsShow);
        HideShowButton(Instance.butShop, valueIsShow);
        HideShowButton(Instance.butAds, valueIsShow);
        HideShowButton(Instance.butSkip, valueIsShow);
    }

    public static void ShowNumLevel(int numLevel)
    {
        // E.g. level 7 shows "L-7" on both texts.
        Instance.textLevel.text = "L-" + numLevel.ToString();
        Instance.textLevelBlack.text = "L-" + numLevel.ToString();
    }

    void OnDestroy()
    {

    }
}
