/*
 * Runs one level scene from start to win, loss or scene change. Start pre-steps 2D physics if
 * asked, records the active scene's build index in the static NumLevel, spawns the disaster
 * controller and subscribes to egg-death and disaster notifications, and a coroutine later clears
 * static state and can put dynamic objects to sleep. Update turns the held left mouse button into
 * single down and up events. Egg deaths decide the outcome: a broken good egg leads to a popup and
 * a reload, and the last bad egg leads to a win once disasters stop. If disasters run out while
 * bad eggs live, a stillness timer reloads the level. Static fields here and in other classes
 * outlive scene loads, so every exit path clears them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClassLevelController : ClassBaseGameObject
{
    public static string EVENT_MOUSE_DOWN = "EVENT_MOUSE_DOWN";
    public static string EVENT_MOUSE_UP = "EVENT_MOUSE_UP";
    public static string GamePassed = "GamePassed";
    /// <summary>
    /// Build index of the active scene, set in Start; it is static, so the navigation methods can
    /// use it after a level is left, and it is the suffix of the per-level PlayerPrefs keys.
    /// </summary>
    public static int NumLevel;
    [HideInInspector]
    public float outScreenX;
    [HideInInspector]
    public float outScreenY;
    public float k_MaxMinX = 1.2f;
    public float k_MaxMinY = 1.2f;

    private float cameraStandartSize = 3.726503f;
    private float cameraiPadSize = 4.200f;
    public float k_timeLiveOskolok = 1.0f;
    public float k_FadeOutOskolok = 1.0f;
    public float k_DopiPadSize = 1.0f;
    public float k_DopStandartSize = 1.0f;

    /// <summary>
    /// When true, setAllDynamicSleep puts every dynamic object to sleep after its 30 fixed-step
    /// wait; wakeUpObjects wakes them when a disaster starts.
    /// </summary>
    public bool isAllToAleep;
    public static ClassLevelController LevelController;
    private GameObject controllerIconDisasters;

    public bool isOskolokConnected = true;
    private bool isLevelPassed;
    private bool isGoodKilled;

    public float waitAfterWinLevel = 1.0f;

    public AudioClip soundFail;

    /// <summary>
    /// Counts reloads of the current level: RESET_LEVEL adds one, and levelPassed and the skip
    /// offer set it back to 0.
    /// </summary>
    public static int CountReset;

    public static string IS_WAS_FIRST_RESET = "IS_WAS_FIRST_RESET";
    public float kDopScreen = 1.0f;

    /// <summary>
    /// Number of physics steps run at once in Start, so the scene settles before the first frame.
    /// </summary>
    public int startStepIterations=0;
    /// <summary>
    /// When true, the win after the last bad egg also waits until no wood is burning.
    /// </summary>
    public bool isWaitFireingAllWoods = false;

    public static bool isMouseDown = false;

    /// <summary>
    /// Set once the last bad egg has died; it stops the lose timer from starting, and it makes
    /// disasterActionFinished and the end of waitLevelLose choose a win.
    /// </summary>
    private bool isLiveBadEggsNo = false;

    private Coroutine corotWaitLevelLose;

    /// <summary>
    /// Count of still fixed steps in waitLevelLose; it is static, so Start sets it back to 0 for
    /// each load.
    /// </summary>
    private static int TimeWaitLose = 0; 

    public override void Start()
    {
        base.Start();
        if (startStepIterations > 0)
        {
            // Automatic simulation is turned off so that only the manual Simulate calls advance
            // physics; e.g. 50 steps with a 0.02 s fixed step advance one second before play
            // starts. It is then turned back on.
            Physics2D.autoSimulation = false;
            for (int i = 0; i < startStepIterations; i++)
            {
                Physics2D.Simulate(Time.fixedDeltaTime);
            }
            Physics2D.autoSimulation = true;

        }

        ClassButMusic.TestMode();
        ClassButSound.TestMode();

        ClassAdMobeInterlevelAds.IsWasAdsAfterLevel = false;
        ClassUnityAds.IsWasUnityAd = false;

        outScreenX = worldScreenSize.x * k_MaxMinX;
        outScreenY = worldScreenSize.y * k_MaxMinY;

        isLevelPassed = false;

        TimeWaitLose = 0;

        NumLevel = UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;
        
        ClassMusic.PlayMusicByName("musGame", 0.5f, true);
        controllerIconDisasters = (GameObject)Instantiate(Resources.Load("disasterControler"));

        // Saves this level as the current one for the level select.
        PlayerPrefs.SetInt(ClassIconLevel.NumCurrentLevel, NumLevel);

        // Each of these subscriptions is removed in destroy; without that, handlers on a destroyed
        // controller would stay registered.
        NotificationCenter.getI.addCallback(Egg.EGG_DIE, eggDiead);
        NotificationCenter.getI.addCallback(ClassIconController.DISASTERS_COUNT_OVER, disastersCountOver);
        NotificationCenter.getI.addCallback(ClassIconController.DISASTER_ACTION_FINISHED, disasterActionFinished);
        NotificationCenter.getI.addCallback(ClassBaseIconDisaster.DISASTER_START, wakeUpObjects);

        render.enabled = false;

        StartCoroutine(setAllDynamicSleep());

        // The skip offer needs three things: it has not been shown before, the level is above 3,
        // and there have been at least two resets. E.g. the third load of level 5 after two resets
        // shows it.
        if ((PlayerPrefs.GetInt(IS_WAS_FIRST_RESET) == 0) &&
            (NumLevel > 3) &&
            (CountReset > 1))
        {
            StartCoroutine(showMessageSkip());
        }

        ClassPreloader.GetCountGameLoaded();
        ClassLinks.GetIsWasClickToPROMO();
        ClassPreloader.GetCountGameLoadedAfterClickToPROMO();

        isInterAdShowed = false;
    }

    //Запустить авто-просмотр
    private void waitShowAutoPromo()
    {
        if (ClassPlayFreeInLevel.PlayFreeInLevel != null)
        {
            ClassPlayFreeInLevel.PlayFreeInLevel.gameObject.SetActive(true);
            ClassPlayFreeInLevel.PlayFreeInLevel.startAnimFree(true);
        }
    }

    IEnumerator showMessageSkip()
    {
        // Waits 24 fixed steps, then sets the flag so the offer appears only once, and zeroes the
        // reset count.
        for(int i = 1; i < 25; i++)
        {
            yield return new WaitForFixedUpdate();
        }
        PlayerPrefs.SetInt(IS_WAS_FIRST_RESET, 1);
        CountReset = 0;
        ClassSliderYesNoMain.ShowPicSkip();
    }

    IEnumerator showMessageRate()
    {
        // Waits 19 fixed steps before creating the rating slider.
        for (int i = 1; i < 20; i++)
        {
            yield return new WaitForFixedUpdate();
        }
        Instantiate(Resources.Load("sliderRate"));
    }

    private void Awake()
    {
        // Awake runs before any Start, so the static reference and the camera size are ready
        // before other objects start.
        LevelController = this;
        Camera.main.orthographicSize = ClassMath.GetSizeForCamera() * kDopScreen;

        ClassButSound.TestMode();
        ClassButMusic.TestMode();
    }

    /// <summary>
    /// After one fixed step the level number is shown. After one more step, the static state left
    /// by the previous scene is cleared. Sleeping waits about 30 fixed steps so that objects have
    /// settled.
    /// </summary>
    IEnumerator setAllDynamicSleep()
    {
        yield return new WaitForFixedUpdate();

        //Запуск управлялки меню
        ClassLevelMenu.ShowNumLevel(NumLevel);

        for (int i = 0; i < 30; i++)
        {
            yield return new WaitForFixedUpdate();
            if (i == 0)
            {
                ResetLevelObjectsStatic();
            }
        }

        if (isAllToAleep)
        {
            ClassDynamicObjects.SetAllToSleep();
        }
    }

    /// <summary>
    /// When a disaster starts, the sleeping objects wake and scoring begins.
    /// </summary>
    private void wakeUpObjects(object sender)
    {
        ClassDynamicObjects.SetAllWakeUp();
        ClassScores.StartScores();
    }


    public override void Update()
    {
        base.Update();
        if (isPause)
        {
            return;
        }

        // The static isMouseDown holds the previous state, so each press and each release posts
        // just one notification, not one per frame.
        if (Input.GetMouseButton(0))
        {
            if (!isMouseDown)
            {
                isMouseDown = true;
                NotificationCenter.getI.postNotification(EVENT_MOUSE_DOWN, gameObject);
                // Disaster icons see the event first; if they handled it, eggs are skipped. The
                // flag is then cleared for the next edge.
                ClassBaseIconDisaster.TestMouseNeast(true);
                if (!ClassBaseIconDisaster.IsMouseEventHappened)
                {
                    Egg.TestMouseNeast(true);
                }
                ClassBaseIconDisaster.IsMouseEventHappened = false;
            }
        }
        else
        {
            if (isMouseDown)
            {
                isMouseDown = false;
                NotificationCenter.getI.postNotification(EVENT_MOUSE_UP, gameObject);
                ClassBaseIconDisaster.TestMouseNeast(false);
                if (!ClassBaseIconDisaster.IsMouseEventHappened)
                {
                    Egg.TestMouseNeast(false);
                }
                ClassBaseIconDisaster.IsMouseEventHappened = false;
            }
        }
    }

    private void eggDiead(object sender)
    {
        // Deaths are ignored during a fade and after a good egg has broken, so a lost level cannot
        // also be won.
        if (ClassFade.Fading)
        {
            return;
        }

        if (isGoodKilled)
        {
            return;
        }

        //Если хорошее яйцо разбили
        if ((sender as GameObject).GetComponent<ClassEggGood>() != null)
        {
            // A broken good egg loses the level: scoring stops, the bad eggs laugh after 1 s, and
            // after 3 s the disasters stop and the popup appears.
            ClassScores.StopScores();
            isGoodKilled = true;
            ClassSound.InitAndPlay("levelLose", 2, true);
            
            Invoke("waitStopAllDisastesIfGoodKilled", 3.0f);
            Invoke("waitStartSmehBad", 1.0f);
            return;
        }

        //Если плохое яйцо разбили

        Egg.CountAngryEggsOnLevel--;
        //Если это последнее яйцо на уровне
        if (Egg.CountAngryEggsOnLevel == 0)
        {
            ClassScores.StopScores();
            isLiveBadEggsNo = true;
            if (corotWaitLevelLose != null)
            {
                StopCoroutine(corotWaitLevelLose);
            }

            // Without the fire wait, or with no burning wood, the win comes after 1 s; otherwise
            // the wins waits for the fires to end.
            if (!isWaitFireingAllWoods)
            {
                Invoke("waitStopAllDisastesIfNoEggs", 1.0f);
            }
            else
            {
                if (!ClassWood.GetIsFireingExists())
                {
                    Invoke("waitStopAllDisastesIfNoEggs", 1.0f);
                }
                else
                {
                    StartCoroutine(waitWhenFireingWoodsOnLevelNo());
                }
            }
        }
    }

    IEnumerator waitWhenFireingWoodsOnLevelNo()
    {
        int count = 1;

        // Polls for at most 299 fixed steps, about 6 s at 0.02 s per step. If a disaster is still
        // working afterwards, no win is scheduled here, and disasterActionFinished gives the win
        // when that disaster ends.
        while(ClassWood.GetIsFireingExists() && (count < 300))
        {
            yield return new WaitForFixedUpdate();
            count++;
        }

        if (!controllerIconDisasters.GetComponent<ClassIconController>().getIsExistsWorkedDisaster())
        {
            Invoke("waitStopAllDisastesIfNoEggs", 1.0f);
        }
    }

    private void waitStartSmehBad()
    {
        Egg.StartSmehAllBad();
    }

    private void waitStopAllDisastesIfGoodKilled()
    {
        controllerIconDisasters.GetComponent<ClassIconController>().stopAllDisastersIfLevelPassed();
        ClassSliderYesNoMain.ShowPicNoBreakGood();

        // Subscribed only here and removed on the first close or in destroy, so the level is reset
        // once for each popup.
        NotificationCenter.getI.addCallback(ClassSliderYesNo.SliderYesNo_CLICK_CLOSE, closeYesNo);
    }

    private void closeYesNo(object s)
    {
        // The handler unsubscribes before resetting, so a second close event cannot reload the
        // level again.
        NotificationCenter.getI.removeCallback(ClassSliderYesNo.SliderYesNo_CLICK_CLOSE, closeYesNo);
        RESET_LEVEL();
    }

    private void waitStopAllDisastesIfNoEggs()
    {
        controllerIconDisasters.GetComponent<ClassIconController>().stopAllDisastersIfLevelPassed();
        // A good egg may break during the 1 s delay; in that case no win is given.
        if (!isGoodKilled)
        {
            levelWinFromGame();
        }
    }

    private bool getIsGamePassed()
    {
        // True only if every level from 1 to CountLevels has a nonzero passed key; with
        // CountLevels at 0 it returns true.
        for (int i = 1; i <= ClassFlags.CountLevels; i++)
        {
            if (PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + i.ToString()) == 0)
            {
                return false;
            }
        }
        return true;
    }

    private void disasterActionFinished(object sender)
    {
        // A disaster that ends after the last bad egg died gives the win at once.
        if (isLiveBadEggsNo && !isLevelPassed && !isGoodKilled)
        {
            if (corotWaitLevelLose != null)
            {
                StopCoroutine(corotWaitLevelLose);
            }
            levelWinFromGame();
        }
    }

    public void levelWinFromGame()
    {
        // The isLevelPassed guard allows each load just one win, even when several paths reach
        // here.
        if (!isLevelPassed)
        {
            //Победили на уровне
            levelPassed();
            Invoke("startSmehAllGood", 1.0f);
            Invoke("ShowSliderCompleteLevel", waitAfterWinLevel);
        }
    }

    private void startSmehAllGood()
    {
        ClassEggGood.StartSmehAllGood();
    }

    public void levelWinFromSkip()
    {
        // isNoSkip 0 marks a skipped pass: no scores are saved, and the popup appears with no
        // delay.
        levelPassed(0);
        ShowSliderCompleteLevel();
    }

    public void levelPassed(int isNoSkip = 1)
    {
        isLevelPassed = true;
        // A win ends the run of resets that the skip offer counts.
        CountReset = 0;

        if (corotWaitLevelLose != null)
        {
            StopCoroutine(corotWaitLevelLose);
        }

        //Уровень пройден
        PlayerPrefs.SetInt(ClassIconLevel.PassedLevel + NumLevel, 1);

        //Если прошли уровень с первого раза
        if (PlayerPrefs.GetInt(ClassIconLevel.NoSkipLevel + NumLevel) != 1)
        {
            PlayerPrefs.SetInt(ClassIconLevel.NoSkipLevel + NumLevel, isNoSkip);
        }

        if (isNoSkip == 1)
        {
            //Сохраняем очки, если прошли без скипа и добавляем к глобальным очкам
            ClassScores.SaveCurScores(NumLevel);
        }
        
        int nextLevel = NumLevel + 1;
        //Если следующий уровень не открыт
        if (PlayerPrefs.GetInt(ClassIconLevel.OpenLevel + nextLevel) == 0)
        {
            PlayerPrefs.SetInt(ClassIconLevel.NumLevelReadyForOpen, nextLevel);
        }
        else
        {
            if (NumLevel != ClassFlags.CountLevels)
            {
                PlayerPrefs.SetInt(ClassIconLevel.NumCurrentLevel, nextLevel);
            }
        }

        ClassScores.StopScores();
    }

    private void ShowSliderCompleteLevel()
    {
        ClassLevelMenu.m_Instance.showSliderCompleteLevel();
    }

    private void gamePassed()
    {
    }

    private void disastersCountOver(object sender)
    {
        // The lose wait starts only while bad eggs are alive and no good egg has broken.
        if (!isLiveBadEggsNo && !isGoodKilled)
        {
            corotWaitLevelLose = StartCoroutine(waitLevelLose());
        }
    }

    public void resetTimeWaitLose()
    {
        TimeWaitLose = 0;
    }

    IEnumerator waitLevelLose()
    {
        TimeWaitLose = 0;

        while (TimeWaitLose < 420)
        {
            if (!isGoodKilled)
            {
                // Any step in which the fastest object moves faster than 0.1 restarts the count.
                // MaxSpeed is zeroed on each step so that the next step measures only its own
                // peak.
                if (ClassDynamicObjects.MaxSpeed > 0.1f)
                {
                    resetTimeWaitLose();
                }
                ClassDynamicObjects.MaxSpeed = 0;
                // After 180 still steps (3.6 s at 0.02 s) the failure feedback plays. Reaching 420
                // (8.4 s) ends the loop.
                if (TimeWaitLose == 180)
                {
                    if (!isLevelPassed)
                    {
                        Egg.StartSmehAllBad();
                        ClassScores.StopScores();
                        ClassScores.HideScores();
                        ClassSound.InitByAudioClip(soundFail).play(0.5f, false);
                    }
                }
            }
            else
            {
                // A broken good egg forces 999, which ends the loop; the good-egg path then
                // handles the outcome.
                TimeWaitLose = 999;
            }
            TimeWaitLose++;
            yield return new WaitForFixedUpdate();
        }

        // If the last bad egg died during the wait, the level is won instead of reset.
        if (!isGoodKilled)
        {
            if (!isLiveBadEggsNo)
            {
                RESET_LEVEL();
            }
            else
            {
                levelWinFromGame();
            }
        }
    }

    /// <summary>
    /// Clears the static state held by other classes, which would otherwise carry over into the
    /// next scene load.
    /// </summary>
    private static void ResetLevelObjectsStatic()
    {
        ClassBaseIconDisaster.ClearStatic();
        isMouseDown = false;
        ClassIconEpidemDisaster.IsActivateEpidem = false;
        ClassEggAnimation.ClearStaticVar();
    }

    public void NEXT_LEVEL_FROM_PAUSE()
    {
        unloadCurrentLevel();
        // Loads the next scene by build index.
        NumLevel++;
        ClassFade.LoadLevelByInd(NumLevel);
    }

    public void NEXT_LEVEL_FROM_COMPLETE()
    {
        // Increments NumLevel, then goes to the Selector scene instead of loading the level.
        NumLevel++;
        SELECTOR();
    }

    public void RESET_LEVEL()
    {
        // Counts the reset for the skip offer, then reloads the same build index.
        ClassLevelController.CountReset++;
        unloadCurrentLevel();
        ClassFade.LoadLevelByInd(NumLevel);
    }

    public static void SHOP_COINTS()
    {
        unloadCurrentLevel();
        // The shop reads this key to choose which tab opens.
        PlayerPrefs.SetString(ClassShopScroll.PREFS_NAME_OPEN, ClassShopScroll.COINTS);
        ClassFade.LoadLevel("Shop");
    }

    public static void SHOP_WARDROBE()
    {
        unloadCurrentLevel();
        PlayerPrefs.SetString(ClassShopScroll.PREFS_NAME_OPEN, ClassShopScroll.WARDROBE);
        ClassFade.LoadLevel("Shop");
    }

    public static void SHOP_NOADS()
    {
        unloadCurrentLevel();
        PlayerPrefs.SetString(ClassShopScroll.PREFS_NAME_OPEN, ClassShopScroll.REMOVEADS);
        ClassFade.LoadLevel("Shop");
    }

    public void SELECTOR()
    {
        unloadCurrentLevel();
        ClassFade.LoadLevel("Selector");
    }
    /// <summary>
    /// Zeroes the bad-egg counter and the shared statics before any scene change, so the next level
    /// starts from zero.
    /// </summary>
    private static void unloadCurrentLevel()
    {
        Egg.CountAngryEggsOnLevel = 0;
        ResetLevelObjectsStatic();
    }

    public override void destroy()
    {
        // Unsubscribes every handler, including the close handler even when it was never added,
        // then drops the static reference.
        isMouseDown = false;
        isLiveBadEggsNo = false;
        NotificationCenter.getI.removeCallback(Egg.EGG_DIE, eggDiead);
        NotificationCenter.getI.removeCallback(ClassIconController.DISASTERS_COUNT_OVER, disastersCountOver);
        NotificationCenter.getI.removeCallback(ClassIconController.DISASTER_ACTION_FINISHED, disasterActionFinished);
        NotificationCenter.getI.removeCallback(ClassBaseIconDisaster.DISASTER_START, wakeUpObjects);
        NotificationCenter.getI.removeCallback(ClassSliderYesNo.SliderYesNo_CLICK_CLOSE, closeYesNo);
        Egg.CountAngryEggsOnLevel = 0;
        ResetLevelObjectsStatic();
        LevelController = null;
        base.destroy();
    }


    /// <summary>
    /// Set to false on each Start.
    /// </summary>
    public static bool isInterAdShowed;
}
