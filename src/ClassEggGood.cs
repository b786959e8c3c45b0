/*
 * Good egg that adds itself to the static ArrEggsGood list so StartSmehAllGood can make every
 * living good egg laugh. It also shows a help animation hint. The hint is scheduled after a random
 * delay at Start, or after the first DISASTER_SELECTED when isShowHelpAfterSelectDisaster is set.
 * It repeats after each stopAnimHelp until isCancelShowHelp is set, by DISASTER_START or, in
 * before-select mode, by DISASTER_SELECTED. destroy removes the egg from the list and unsubscribes
 * all three callbacks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClassEggGood : Egg
{
    private static int numSmeh = 0;
    public static string EggAnimHelp = "eggAnimHelp";
    private ClassSound smehGood;

    public static ArrayList ArrEggsGood = new ArrayList();
    public bool isShowHelpBeforeSelectDisaster = true;
    public bool isShowHelpAfterSelectDisaster;
    private bool isCancelShowHelp;
    /// <summary>
    /// Minimum and maximum seconds (x, y) for the delay before the first hint.
    /// </summary>
    public Vector2 randomFirstShowHelp = new Vector2(1.8f, 2.5f);
    private bool isFirstAnimHelpWas;
    /// <summary>
    /// Static, so the halfway toggle is shared by every good egg.
    /// </summary>
    private static bool isFullHelpAnim = true;

    public override void Start()
    {
        isGoodEgg = true;
        base.Start();
        // Cycles the shared counter: the first, second and third eggs to start get smehGood_1,
        // smehGood_2 and smehGood_1.
        if (++numSmeh > 2)
        {
            numSmeh = 1;
        }
        smehGood = ClassSound.Init("smehGood_" + numSmeh, gameObject);

        ArrEggsGood.Add(this);

        // добавил старт с задержкой подсказки
        if (isShowHelpBeforeSelectDisaster)
        {
            Invoke("waitPlayAnimHelp", Random.Range(randomFirstShowHelp.x, randomFirstShowHelp.y));
            NotificationCenter.getI.addCallback(ClassBaseIconDisaster.DISASTER_SELECTED, cancelAnimHelp); // подключаю отмену показа анимаии помощи
        }

        if (isShowHelpAfterSelectDisaster)
        {
            NotificationCenter.getI.addCallback(ClassBaseIconDisaster.DISASTER_SELECTED, waitPlayAnimHelpAfterStart);
        }

        NotificationCenter.getI.addCallback(ClassBaseIconDisaster.DISASTER_START, cancelAnimHelp);
    }

    private void waitPlayAnimHelp()
    {
        playAnimHelp();
    }

    private void waitPlayAnimHelpAfterStart(object e = null)
    {
        if (!isFirstAnimHelpWas)
        {
            Invoke("waitPlayAnimHelp", Random.Range(randomFirstShowHelp.x, randomFirstShowHelp.y));
        }
    }

    private void playAnimHelp(object e = null)
    {
        if (!isCancelShowHelp)
        {
            base.playAnim(EggAnimHelp);
        }

        // A cancelled hint still counts as shown, so a later DISASTER_SELECTED won't schedule it.
        isFirstAnimHelpWas = true;
    }

    public void stopAnimHelp()
    {
        stopAnim();
        // запуск перезапуска анимации помощи
        if (!isCancelShowHelp)
        {
            Invoke("waitPlayAnimHelp", Random.Range(6f, 13f));
        }
    }

    public void stopAnimHelpHalf()
    {
        // Plays the end clip only on every second call across all good eggs: the flag starts true,
        // so the first call only flips it.
        if (!isFullHelpAnim)
        {
            base.playAnim("eggEndAnimHelp");
        }
        isFullHelpAnim = !isFullHelpAnim;
    }

    private void cancelAnimHelp(object e = null)
    {
        isCancelShowHelp = true;
    }

    public override void playAnim(string nameAnim, float speedAnim = 1)
    {
        if (nameAnim == ClassEggAnimation.EggAnimDyhanie || nameAnim == ClassEggAnimation.EggAnimZevota) // дыхание и зевок - устал (не учавствует в проверке на смех)
        {
            return;
        }
        base.playAnim(nameAnim, speedAnim);
    }

    public static void StartSmehAllGood()
    {
        foreach (ClassEggGood egg in ArrEggsGood)
        {
            if (!egg.isStartDie)
            {
                egg.playAnim(ClassEggAnimation.EggAnimSmeh, 0.7f);
            }
        }
    }

    public override void waitAnimSmeh()
    {
        smehGood.play(0.8f, false, false);
    }

    public override void destroy()
    {
        base.destroy();
        ArrEggsGood.Remove(this);
        NotificationCenter.getI.removeCallback(ClassBaseIconDisaster.DISASTER_SELECTED, waitPlayAnimHelpAfterStart);
        NotificationCenter.getI.removeCallback(ClassBaseIconDisaster.DISASTER_SELECTED, cancelAnimHelp);
        NotificationCenter.getI.removeCallback(ClassBaseIconDisaster.DISASTER_START, cancelAnimHelp);
    }
}
