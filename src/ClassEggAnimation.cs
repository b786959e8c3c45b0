/*
 * Drives one egg's Animator and voice sounds. playAnim starts a named state, sets isPlaying and
 * plays the sound that goes with that state. Update counts frames and, once a random wait runs
 * out, picks a random idle animation. Disaster-start and fireball-created notifications are
 * subscribed in Start and dropped in destroy; each queues a fright that Update plays after a short
 * random delay. Two statics are shared by all eggs: IsStartFirstAnim lets only one egg open with a
 * breathing animation, and NumID_ForWardRobe gives each new egg a number that cycles from 1 to 5.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;

/// <summary>
/// анимации яйца
/// </summary>
public class ClassEggAnimation : ClassDestroyObjects
{
    public static string EggAnimStat = "eggAnimStat";

    public static string EggAnimMorg = "eggAnimMorg";

    public static string EggAnimLookLeft = "eggAnimLookLeft";

    public static string EggAnimLookRight = "eggAnimLookRight";

    public static string EggAnimJump = "eggAnimJump";

    public static string EggAnimBol = "eggAnimBol";

    public static string EggAnimSmeh = "eggAnimSmeh";

    public static string EggAnimEpidem = "eggAnimEpidem";

    public static string EggAnimChih = "eggAnimChih";

    public static string EggAnimChihDouble = "eggAnimChihDouble";

    public static string EggAnimStrah = "eggAnimStrah";

    public static string EggAnimDyhanie = "eggAnimDyhanie";

    public static string EggAnimZevota = "eggAnimZevota2";



    public Animator anim;

    /// <summary>
    /// анимация сейчас проигрывается
    /// </summary>
    public bool isPlaying;


    /// <summary>
    /// блокировать анимации
    /// </summary>
    public bool isLockAnimJump;

    /// <summary>
    /// блокировать анимации
    /// </summary>
    public bool isLockAnimZevota;

    /// <summary>
    /// блокировать анимации
    /// </summary>
    public bool isLockAnimDyhanie;


    /// <summary>
    /// в эпидемии
    /// </summary>
    public bool isInEpidemArea;


    /// <summary>
    /// Update frames since the last accepted playAnim call of any kind; playAnim refuses the
    /// illness state until this reaches 40.
    /// </summary>
    private int timeAfterBol;



    /// <summary>
    /// счетчик длительности анимации
    /// </summary>
    private int pauseAfterAmin;


    /// <summary>
    /// When set, Update skips all timers and idle picking, and disasterStarted ignores disasters.
    /// </summary>
    [HideInInspector]
    public bool isLockBaseAnim;


    /// <summary>
    /// имя анимации которая проигрывается
    /// </summary>
    private string nameAnimPlaing = string.Empty;

    // общая
    [HideInInspector]
    public ClassSound soundTresk;

    [HideInInspector]
    public ClassSound soundChih;

    [HideInInspector]
    public ClassSound soundSmeh;

    [HideInInspector]
    public ClassSound soundZevota;


    [HideInInspector]
    public ClassSound soundBol1;

    [HideInInspector]
    public ClassSound soundBol2;

    [HideInInspector]
    public ClassSound soundBol3;

    [HideInInspector]
    public ClassSound soundBol4;


    [HideInInspector]
    public ClassSound soundIspug1;

    [HideInInspector]
    public ClassSound soundIspug2;

    [HideInInspector]
    public ClassSound soundIspug3;

    

    [HideInInspector]
    public ClassSound soundDyh1;

    [HideInInspector]
    public ClassSound soundDyh2;

    [HideInInspector]
    public ClassSound soundDyh3;

    [HideInInspector]
    public ClassSound soundDyh4;



    /// <summary>
    /// Pools that playAnim picks from at random; the indexes come from Random.Range with an
    /// exclusive upper bound, so every slot can be chosen and none lies past the end.
    /// </summary>
    private ClassSound[] arrSoundsBol = new ClassSound[4];

    private ClassSound[] arrSoundsIspug = new ClassSound[3];

    private ClassSound[] arrSoundsDyh = new ClassSound[4];


    /// <summary>
    /// Idle wait in Update frames, drawn from 100 to 299; pauseAfterAmin must exceed it before an
    /// idle animation is picked.
    /// </summary>
    private int timerAfterAnim;


    /// <summary>
    /// A fright is pending. disasterStarted sets it, and Update clears it when it plays the fright.
    /// </summary>
    private bool isNeedStrah;


    /// <summary>
    /// с момента как нужно было напугаться, сколько capнули
    /// </summary>
    private int timeNeedStrah;


    /// <summary>
    /// Counter shared by all eggs; each Start moves it through 1, 2, 3, 4, 5 and then back to 1.
    /// </summary>
    private static int NumID_ForWardRobe;


    public int numID_ForWardRobe = 0;


    public bool isStartDie;


    public static bool IsStartFirstAnim;



    /// <summary>
    /// Frames since the last yawn; a yawn is only picked once this passes 360.
    /// </summary>
    private int pauseChavk;



    /// <summary>
    /// Frames to wait before a pending fright plays, drawn from 10 to 99.
    /// </summary>
    private int timeIfStartSrah;


	public override void Start ()
    {
        base.Start();


        soundTresk = ClassSound.Init("treskEgg", gameObject);

        // общие звуки
        soundChih = ClassSound.Init("chih", gameObject);
        soundSmeh = ClassSound.Init("smeh", gameObject);
        soundZevota = ClassSound.Init("zevota", gameObject);


        // боль
        soundBol1 = ClassSound.Init("bol0", gameObject);
        soundBol2 = ClassSound.Init("bol1", gameObject);
        soundBol3 = ClassSound.Init("bol2", gameObject);
        soundBol4 = ClassSound.Init("bol3", gameObject);


        // массив звуков боль
        arrSoundsBol[0] = soundBol1;
        arrSoundsBol[1] = soundBol2;
        arrSoundsBol[2] = soundBol3;
        arrSoundsBol[3] = soundBol4;


        // напряжение
        soundIspug1 = ClassSound.Init("ispug_1", gameObject);
        soundIspug2 = ClassSound.Init("ispug_2", gameObject);
        soundIspug3 = ClassSound.Init("ispug_3", gameObject);

        // массив звуков напряжение
        arrSoundsIspug[0] = soundIspug1;
        arrSoundsIspug[1] = soundIspug2;
        arrSoundsIspug[2] = soundIspug3;

        // dyh звуки
        soundDyh1 = ClassSound.Init("dyh1", gameObject);
        soundDyh2 = ClassSound.Init("dyh2", gameObject);
        soundDyh3 = ClassSound.Init("dyh3", gameObject);
        soundDyh4 = ClassSound.Init("dyh4", gameObject);

        arrSoundsDyh[0] = soundDyh1;
        arrSoundsDyh[1] = soundDyh2;
        arrSoundsDyh[2] = soundDyh3;
        arrSoundsDyh[3] = soundDyh4;


        // Example: with five eggs already started, the sixth raises the counter to 6, which wraps
        // to 1.
        NumID_ForWardRobe++;
        
        if (NumID_ForWardRobe > 5)
        {
            NumID_ForWardRobe = 1;
        }

        numID_ForWardRobe = NumID_ForWardRobe;

        string lastWardrobeSelect = PlayerPrefs.GetString( ClassIconSliderWardrobe.NAME_WARDROBE, ClassIconSliderWardrobe.DEFAULT );

        // The ninja outfit switches off the jump, yawn and breathing idles, so the idle picker
        // falls through to the other states.
        if (lastWardrobeSelect == ClassIconSliderWardrobe.NINJAS)
        {
            isLockAnimJump = true;
            isLockAnimZevota = true;
            isLockAnimDyhanie = true;
        }
        
        timerAfterAnim = UnityEngine.Random.Range(100, 300);


        // если еще ни одна не начинала 
        if (!IsStartFirstAnim && UnityEngine.Random.Range(1,10) > 5 )
        {
            IsStartFirstAnim = true;
            // After two seconds, breathing plays only if the egg is still idle.
            Invoke("startFirstAnim", 2);
        }
        
        // Both events share one handler; destroy removes the same two registrations, so the two
        // lists must stay in step.
        NotificationCenter.getI.addCallback( ClassBaseIconDisaster.DISASTER_START, disasterStarted );

        NotificationCenter.getI.addCallback(ClassFireBall.BALL_CREATED, disasterStarted);
    }


    private void startFirstAnim()
    {
        if (isPlaying == false)
        {
            playAnim(EggAnimDyhanie);
        }
    }

    
    private void disasterStarted(object sender)
    {
        // A disaster is ignored while base animations are locked or while the fright is already
        // the current state. A repeat notification while a fright is still pending restarts its
        // counter and draws a new delay.
        if ( isLockBaseAnim == false   &&   nameAnimPlaing != EggAnimStrah)
        {
            isNeedStrah = true;
            timeNeedStrah = 0;
            timeIfStartSrah = UnityEngine.Random.Range( 10 , 100 );
        }
    }


    /// <summary>
    /// остановить анимацию , без остановки таймера на вызов новой анимации 
    /// </summary>
    public void stopJustAnimation()
    {
        nameAnimPlaing = string.Empty;

        // Speed 0 freezes the Animator on its current frame instead of returning it to a pose.
        anim.speed = 0;

        isPlaying = false;

        pauseAfterAmin = 0;

        // With the counter reset and a fresh wait of 100 to 299, the egg holds still for that many
        // Update frames before another idle is picked.
        timerAfterAnim = UnityEngine.Random.Range(100, 300);
    }



    /// <summary>
    /// остановить анимацию страха
    /// </summary>
    public void stopIspugAnimation()
    {
        // если стихия еще существует
        if ( ClassIconController.IconController.getIsExistsWorkedDisaster() ) 
        {
            // As long as getIsExistsWorkedDisaster returns true, the fright replays from 5% into
            // its clip, so the egg stays scared; otherwise the state is left as it is.
            anim.Play( EggAnimStrah  , 0 , 0.05f  );
        }
    }
    
    /// <summary>
    /// остановка анимации
    /// </summary>
    public void stopAnim()
    {
        // Calling this twice first returns the egg to the static pose and then freezes it there.
        if (nameAnimPlaing == EggAnimStat)
        {
            stopJustAnimation();
        }
        else
        {
            playAnim(EggAnimStat);                                                                                            
        }
    }




     /// <summary>
     /// воспроизвести болезнь
     /// </summary>
    public void playAnimBol()
    {
        playAnim( EggAnimBol );
    }
    

    /// <summary>
    /// воспроизвести анимацию 
    /// </summary>
    ///<param name="nameAnim">имя анимации</param>
    ///<param name="speedAnim">скорость воспроизведения анимации</param>
    public virtual void playAnim(string nameAnim, float speedAnim = 1)
    {
        // Example: an illness request 30 frames after any other animation started is dropped,
        // while one at 40 frames plays. Only the illness state is limited this way.
        if (nameAnim == EggAnimBol && timeAfterBol < 40)
        {
            return;
        }

        // Every accepted call restarts the illness cooldown, not only illness itself.
        timeAfterBol = 0;

        anim.speed = speedAnim;

        nameAnimPlaing = nameAnim;
                
        // Enabling the Animator here lets Play take effect even if the Animator had been switched
        // off.
        anim.enabled = true;
        

        anim.Play( nameAnim  );

        // анимация воспроизводится
        isPlaying = true;

        // Marks that an egg has animated, which cancels the opening-animation roll for eggs that
        // start later.
        IsStartFirstAnim = true;


        if (nameAnim == EggAnimBol)
        {
            // One of the four pain sounds is picked at random each time.
            arrSoundsBol[UnityEngine.Random.Range(0, arrSoundsBol.Length )].play( 0.5f );
        }

        // звуки чиханий 
        if (nameAnim == EggAnimChih)
        {
            soundChih.play(1);
        }
        
        if (nameAnim == EggAnimChihDouble)
        {
            soundChih.play(1);
        }


        // страх
        if (nameAnim == EggAnimStrah)
        {
            // Invoke calls waitAnimIspug after a random 0 to 1.5 seconds, so the fright voice
            // comes a little after the animation starts.
            Invoke( "waitAnimIspug" , UnityEngine.Random.Range( 0f , 1.5f ) );
        }

        if (nameAnim == EggAnimDyhanie)
        {
            arrSoundsDyh[UnityEngine.Random.Range(0, arrSoundsDyh.Length)].play( 0.25f );
        }

        if (nameAnim == EggAnimSmeh)
        {
            waitAnimSmeh();
        }

        if ( nameAnim == EggAnimZevota )
        {
            soundZevota.play( 0.4f );
        }
    }


    /// <summary>
    /// звук смеха
    /// </summary>
    public virtual void waitAnimSmeh()
    {
        soundSmeh.play( 0.2f, false, false  );
    }


    private void waitAnimIspug()
    {
        arrSoundsIspug[UnityEngine.Random.Range(0, arrSoundsIspug.Length)].play( 0.3f );
    }
    

    /// <summary>
    /// all animations
    /// </summary>
    public override void Update ()
    {
        // родительский апдейт
        base.Update();


        // Each early return below also freezes every counter. A locked egg, one in an epidemic
        // area, one being destroyed or one dying does not age its waits and does not act on
        // pending frights.
        if( isLockBaseAnim )
        {
            return;
        }


        if ( isInEpidemArea )
        {
            return;
        }


        if ( isDestroyStart )
        {
            return;
        }


        if ( isStartDie )
        {
            return;
        }


        pauseChavk++;
        
        timeAfterBol++;
        
        // Because delays are drawn from 10 to 99, the delay is always passed before this 150-frame
        // limit, so a pending fright plays unless a later notification restarts it.
        if (isNeedStrah)
        {
            if ( (++timeNeedStrah) > 150)
            {
                isNeedStrah = false;
            }
        }

        // Example: with a delay of 40, the fright plays on the 41st counted frame.
        if ( isNeedStrah && timeNeedStrah > timeIfStartSrah )
        {
            playAnim(EggAnimStrah);

            timeNeedStrah = 0;
            isNeedStrah = false;
        }


        //если анимация не проигрывается то запустить функцию
        if (isPlaying == false)
        {
            //если анимация не играется и время ожидания истекло то включить анимированную функцию
            if ( (++pauseAfterAmin) > timerAfterAnim )
            {
                // While a fright is pending, the idle wait keeps counting but nothing is picked,
                // so no idle animation replaces the fright.
                if ( isNeedStrah )
                {

                }
                else
                {
                    // случайное число 1 до 1000 и если выпало 900 то играется анимация если 800 то другая анимация .... 
                    int j =  UnityEngine.Random.Range(1, 1000);

                    // j runs from 1 to 999. A yawn needs 951 to 999, no yawn lock and more than
                    // 360 frames since the last yawn; otherwise that range goes to look-left,
                    // since j > 900 still holds. In the same way, a blocked jump in 801 to 900
                    // becomes look-right, and blocked breathing in 401 to 700 becomes EggAnimMorg.
                    if ( j > 950   &&   isLockAnimZevota == false   &&   pauseChavk > 360  )
                    {
                        playAnim(EggAnimZevota);
                        pauseChavk = 0;
                    }
                    else if (j > 900)
                    {
                        playAnim( EggAnimLookLeft );
                    }
                    else if (j > 800   &&   isLockAnimJump == false   &&   Mathf.Abs( transform.rotation.z ) < 0.02f )
                    {
                        // The jump only runs when rotation.z, which is a quaternion component and
                        // not an angle, is below 0.02, that is, when the egg is close to upright
                        // about z.
                        playAnim( EggAnimJump  );
                    }
                    else if (j > 700)
                    {
                        playAnim( EggAnimLookRight );
                    }
                    else if (j > 400   &&   isLockAnimDyhanie == false   )
                    {
                        playAnim(EggAnimDyhanie);
                    }
                    else if (j > 200)
                    {
                        playAnim(EggAnimMorg);
                    }
                    else
                    {                        
                        // Range(1,10) gives 1 to 9: values 6 to 9 play the static state (4 in 9)
                        // and values 1 to 5 play breathing.
                        if (UnityEngine.Random.Range(1, 10 ) > 5 )
                        {
                            playAnim( EggAnimStat );
                        }
                        else
                        {
                            playAnim(EggAnimDyhanie);
                        }
                    }
                }
            }
        }
    }




    /// <summary>
    /// перейти к кадру анимации и проиграть её
    /// </summary>
    public void gotoAndPlay( string nameAnim, int numFrame)
    {
        float totallTime = getAnimLengh( nameAnim );

        // Converts a frame to normalized time over the clip's frames; e.g. 2 s at 60 frames a second,
        // frame 5 gives 4/120. A clip that isn't found starts from its beginning.
        float animTime = (totallTime > 0) ? 1f  / totallTime  *  (numFrame - 1 ) : 0;

        anim.Play( nameAnim , 0 , animTime );
    }


    public float getAnimLengh( string nameAnim )
    {
        // Clip names are compared here, while gotoAndPlay passes the same string to Play as a
        // state name, so the clip and the state need the same name.
        RuntimeAnimatorController ac = anim.runtimeAnimatorController;

        float length = 0;

        for (int i = 0; i < ac.animationClips.Length; i++)
        {
            if (ac.animationClips[i].name == nameAnim  )
            {
                // The length in frames. If several clips share the name the last wins; no match
                // returns 0.
                length = ac.animationClips[i].length*ac.animationClips[i].frameRate;
            }
        }

        return length;
    }


    /// <summary>
    /// очистить статичные переменные
    /// </summary>
    public static void ClearStaticVar()
    {
        // Only the wardrobe counter is reset, so the next egg to start gets 1; IsStartFirstAnim is
        // left as it is.
        NumID_ForWardRobe = 0;
    }


    public override void destroy()
    {
        // Clears the shared first-animation flag so an egg that starts later can roll for it
        // again.
        IsStartFirstAnim = false;

        // Removing the callbacks stops the notification center from calling disasterStarted on
        // this egg once it is gone.
        NotificationCenter.getI.removeCallback( ClassBaseIconDisaster.DISASTER_START, disasterStarted );

        NotificationCenter.getI.removeCallback(ClassFireBall.BALL_CREATED, disasterStarted);
        
        // родительский метод 
        base.destroy();
    }
}
