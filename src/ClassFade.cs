/*
 * Scene loader with a fade-to-black transition, run through a persistent instance of the
 * sliderFade prefab that is created on first use. LoadLevel and LoadLevelByInd record the scene
 * being left, store the target and start the Fade coroutine. Fade fades in the black image, loads
 * the scene, holds black for eight frames and fades out. isFading blocks another load until the
 * whole sequence ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ClassFade : MonoBehaviour
{
    /// <summary>
    /// Scene left by the most recent LoadLevel call; LoadLevelByInd records NumLastLevel instead.
    /// </summary>
    public static string NameLastLevel = "Menu";
    public static int NumLastLevel = 1;

    private static ClassFade m_Instance;

    public GameObject picClock;
    public GameObject picBlack;

    public string nameCurLevel = string.Empty;
    private int indLevel;

    private static ClassFade Instance
    {
        get
        {
            if (m_Instance == null)
            {
                // Created from Resources on first use, and then Awake is called on it directly.
                m_Instance = ((GameObject)Instantiate(Resources.Load("sliderFade"))).GetComponent<ClassFade>();
                m_Instance.Awake();
            }
            return m_Instance;
        }
    }

    private void Awake()
    {
        // Keeps the fader alive across the scene load that its own coroutine starts.
        DontDestroyOnLoad(this);
        picBlack.gameObject.SetActive(false);
        picClock.gameObject.SetActive(false);
    }

    private bool isFading;
    private bool isNeedStartFading = true;

    public static bool Fading
    {
        get
        {
            return Instance.isFading;
        }
    }

    public static void LoadLevel(string nameLevel, bool isNeedStartFading = true)
    {
        if (Fading)
        {
            return;
        }

        NameLastLevel = SceneManager.GetActiveScene().name;
        Instance.isNeedStartFading = isNeedStartFading;
        Instance.nameCurLevel = nameLevel;
        Instance.startFade();
    }

    public static void LoadLevelByInd(int indLevel, bool isNeedStartFading = true)
    {
        if (Fading)
        {
            return;
        }

        // An empty name sends Fade to the build-index branch.
        Instance.nameCurLevel = string.Empty;
        // Records the active scene's index, as LoadLevel records its name.
        NumLastLevel = SceneManager.GetActiveScene().buildIndex;
        Instance.indLevel = indLevel;
        Instance.isNeedStartFading = isNeedStartFading;
        Instance.startFade();
    }

    private void startFade()
    {
        // The object is deactivated at the end of each fade, and coroutines cannot start on an
        // inactive object.
        gameObject.SetActive(true);
        isFading = true;
        StartCoroutine(Fade());
    }

    IEnumerator Fade()
    {

        float alpha = 0;
        startAction();

        if (isNeedStartFading)
        {
            while (alpha < 1)
            {
                // Steps are per frame, not per second: 15 frames take alpha from 0 to 1.05, which
                // setAlpha clamps to 1.
                alpha += 0.07f;
                setAlpha(alpha);
                yield return new WaitForEndOfFrame();
            }

            showClock();
        }

        // Makes the fade-out start fully opaque. If the start fade is skipped, alpha is still 0
        // and the loop below would not run.
        alpha = 1f;

        // Resets time to normal speed before loading so the next scene does not start frozen.
        Time.timeScale = 1f;
        if (nameCurLevel != string.Empty)
        {
            SceneManager.LoadScene(nameCurLevel);
        }
        else
        {
            SceneManager.LoadScene(indLevel);
        }

        yield return new WaitForEndOfFrame();

        // Without the start fade, this is where the screen first turns black.
        startPicBlackActive();
        setAlpha(1);

        for (int ind = 0; ind < 8; ++ind)
        {
            yield return new WaitForEndOfFrame();
        }
        hideClock();

        while (alpha > 0)
        {
            alpha -= 0.07f;
            setAlpha(alpha);
            yield return new WaitForEndOfFrame();
        }

        isFading = false;
        endAction();
        gameObject.SetActive(false);
    }

    public void setAlpha(float aAlpha)
    {
        picBlack.GetComponent<CanvasRenderer>().SetAlpha(Mathf.Clamp(aAlpha, 0f, 1f));
    }

    public void startAction()
    {
        picBlack.gameObject.SetActive(true);
        picBlack.GetComponent<CanvasRenderer>().SetAlpha(0);
    }

    public void startPicBlackActive()
    {
        picBlack.gameObject.SetActive(true);
    }

    public void endAction()
    {
        picBlack.gameObject.SetActive(false);
        picClock.gameObject.SetActive(false);
    }

    public void showClock()
    {
        setAlpha(1);
        picClock.gameObject.SetActive(true);
    }

    public void hideClock()
    {
        picClock.gameObject.SetActive(false);
    }
}
