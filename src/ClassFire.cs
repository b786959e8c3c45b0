using UnityEngine;
using System;

public class ClassFire : ClassBaseGameObject
{
    private bool isStartDestroy;


    public AudioClip soundFire;


    private ClassSound soundFirePlay;


    public override void Start()
    {
        base.Start();


        soundFirePlay = ClassSound.InitByAudioClip( soundFire , null );


        // Fire sound starts on creation and is destroyed with the fire.
        soundFirePlay.play( 0.5f , false , true );
    }


    /// <param name="other"></param>
    private void OnTriggerStay2D(Collider2D other)
    {
        // Every frame of contact sets fire to any static object it touches.
        inTrigger(other);
    }


    /// <summary>
    /// при старте
    /// </summary>
    /// <param name="other"></param>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if( isStartDestroy == false  &&   other.gameObject.name == "triggerWater" )
        {
            // Water fades the fire out once; the flag keeps further water contacts from starting it
            // again.
            isStartDestroy = true;
            startAlphaTo0( true , 0.03f );
        }
    }


    /// <summary>
    /// когда задействован триггер
    /// </summary>
    /// <param name="other"></param>
    private void inTrigger( Collider2D other )
    {
        ClassStaticObjects staticObject = other.gameObject.GetComponent<ClassStaticObjects>();
        
        if (staticObject != null)
        {
            //остальное включается в методе
            staticObject.onFire( this );
        }
    }


    private void OnDestroy()
    {
        // Destroys the sound component made for this fire.
        UnityEngine.Object.Destroy( soundFirePlay );

        soundFirePlay = null;
    }
}
