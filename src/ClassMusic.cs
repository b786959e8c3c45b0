/*
 * Scene-persistent singleton that owns one AudioSource for background music. Every frame it also
 * turns Escape presses into ClassGameManager.IsBackBtnDownWas and closes the topmost dialog. Every
 * static method goes through Instance, which creates the host object on first use. AddComponent
 * runs Awake immediately, so the AudioSource exists before any play call touches it.
 */
using UnityEngine;
using UnityEngine.Audio;

public class ClassMusic : MonoBehaviour
{
    AudioSource audioSours;
    private static ClassMusic Music;
    private static string NameCurrentMus = string.Empty;

    private int countBackKeyFrames;

    /// <summary>
    /// Lazily creates a GameObject named ClassMusic the first time any static method needs it.
    /// </summary>
    static ClassMusic Instance
    {
        get
        {
            if (Music == null)
            {
                Music = new GameObject("ClassMusic").AddComponent<ClassMusic>();
            }
            return Music;
        }
    }

    /// <summary>
    /// Mute sets the exposed mixer parameter to -80 dB, and unmute sets it to 0 dB. The parameter
    /// name must match the mixer's exposed name exactly.
    /// </summary>
    public static void SetIsMute(bool isMute)
    {
        if (isMute)
            ClassSound.Mixer.SetFloat("musicValume", -80);
        else
            ClassSound.Mixer.SetFloat("musicValume", 0);
    }

    void Awake()
    {
        // Keeps the music object, and so the playing track, alive across scene loads.
        DontDestroyOnLoad(this);
        audioSours = gameObject.AddComponent<AudioSource>();
    }

    public static void PlayMusic(AudioClip clip, float volume = 1, bool isLooping = true)
    {
        // Asking for the clip already assigned does nothing, so the track does not restart and
        // volume and loop stay unchanged. StopMusic clears the clip, so replaying the same track
        // after it works.
        if (clip != Instance.audioSours.clip)
        {
            Instance.audioSours.Stop();
            Instance.audioSours.clip = clip;
            Instance.audioSours.volume = volume;
            Instance.audioSours.loop = isLooping;
            Instance.audioSours.Play();
            // Output goes to the first mixer group matching "music"; if no group matches, indexing
            // the empty result throws.
            Instance.audioSours.outputAudioMixerGroup = ClassSound.Mixer.FindMatchingGroups("music")[0];
        }
    }

    public static void PlayMusicByName(string nameMusic, float volume = 1, bool isLooping = true)
    {
        PlayMusic(ClassSound.GetAudioclipByName(nameMusic), volume, isLooping);
    }

    public static void StopMusic()
    {
        // Stop, pause and resume do nothing while no clip is assigned.
        if (Instance.audioSours.clip != null)
        {
            Instance.audioSours.Stop();
            Instance.audioSours.clip = null;
        }
    }

    public static void PauseMusic()
    {
        if (Instance.audioSours.clip != null)
        {
            Instance.audioSours.Pause();
        }
    }

    public static void ResumeMusic()
    {
        if (Instance.audioSours.clip != null)
        {
            Instance.audioSours.Play();
        }
    }

    void Update()
    {
        // Only the first frame of a held Escape counts as a press; countBackKeyFrames jumps to 100
        // so holding never triggers again.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if ((++countBackKeyFrames) < 2)
            {
                ClassGameManager.IsBackBtnDownWas = true;
            }
            else
            {
                ClassGameManager.IsBackBtnDownWas = false;
                countBackKeyFrames = 100;
            }
        }
        else
        {
            countBackKeyFrames = 0;
            ClassGameManager.IsBackBtnDownWas = false;
        }

        // A back press while at least one dialog is counted closes a single thing. An active promo
        // takes priority. Otherwise the last slider is closed, but only if it has stopped in the
        // centre and is not already closing, so presses during its animations are ignored.
        if (ClassGameManager.TestIfPressAndroidBackButton()
            && ClassGameManager.GetCountDialodWindows() > 0
            )
        {

            int countArrBaseMenuSlider = ClassBaseMenuSlider.ArrBaseMenuSliders.Count;
            if (ClassPlayFreeInLevel.IsPromoActive)
            {
                ClassPlayFreeInLevel.PlayFreeInLevel.closeAnimFree();
            }
            else if (countArrBaseMenuSlider > 0)
            {
                var last = ClassBaseMenuSlider.ArrBaseMenuSliders[countArrBaseMenuSlider - 1];
                if (last.isStopedInCenterWas && !last.isStartClose)
                {
                    print("AutoFade countArrBaseMenuSlider=" + countArrBaseMenuSlider);
                    last.clickClose();
                }
            }


            return;
        }
    }
}
