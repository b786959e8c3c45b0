/*
 * Dynamite. A qualifying collision lights a fuse instead of breaking the object; the fuse counts
 * down on a UI text and then explodes through startBlowAndDesroy with kForce. A fire blast skips
 * the countdown. isDestroyStart marks a lit fuse, and isStartBlow marks a triggered explosion.
 */
using UnityEngine.UI;

using UnityEngine;
 

    public class ClassDymanit : ClassDestroyObjects{
        public float kForce=1f;
        public Text textTimer;
        private int step=3; 
        public int sizeStep=20;
        private int timeBeforBlow=0;
        private int timerText=0;
        private int timer=0;
        public GameObject ignorObject;

        public AudioClip soundFitil;
        private ClassSound soundFitilPlay;
        private bool isStartBlow=false;

        public bool isDynamicBodyForJoint=true;
 
        public override void Start(){
           base.Start();
          
          soundFitilPlay=ClassSound.InitByAudioClip(soundFitil,this.gameObject); 
          // This runs after base.Start, which sets isRealDynamicBody to true, so the inspector
          // flag wins.
          isRealDynamicBody=isDynamicBodyForJoint;
          // With a destroy threshold of 0.01, any relative speed of about 0.032 or more counts as
          // a destroying hit (0.001 × 10 = 0.01). That hit lights the fuse through the override
          // below.
          createOwnPhysicParam(99999,0.01f);

          timeInFire2=40;
          isAllowImpFromBlow=false;
         textTimer.enabled=false;
        } 
        public override void  FixedUpdate (){  
            base.FixedUpdate ();
            if(isDestroyStart && !isStartBlow){
                timer++;
                // Every sizeStep physics steps the number drops by one, and the bomb goes off when
                // it passes 0. With the defaults (3 and 20) the text shows 3, 2, 1, 0 and the
                // blast comes 80 steps after lighting.
                if(timer==sizeStep){
                    timer=0;
                    step--;
                    if(step==-1){
                        textTimer.enabled=false;
                        isStartBlow=true;
                        soundFitilPlay.setStop();
                        startBlowAndDesroy(kForce); 
                    }
                    textTimer.text=step.ToString() ;
                }
            }
        }
        public override void onFireBlow(ClassBlowFire classObjfireBlow){ 
           base.onFireBlow(classObjfireBlow);
            if(!isStartBlow){
                 isStartBlow=true;
                 startBlowAndDesroy(kForce);
            }
        }
      
        public override Vector2 getImpForOskoloks(){
			return new Vector2(1.5f,1.8f);
		}
		public override Vector2 getRotationForOskoloks(){
			return new Vector2(0.1f,0.3f);
		}

        public override void setDamageFromCollision(Collision2D collision,float force){

           var classGround=collision.gameObject.GetComponent<ClassGroundTectonicUpDown>();
            // Collisions with ground caught mid-move in this state, or with ignorObject, never
            // light the fuse.
            if(classGround!=null && classGround.isStartTectonicUpDown && classGround.timeMoveUpDown==1){ 
                return;
            } 
            if(ignorObject==collision.gameObject){
                return;
            }
             
             startTimer(); 
        } 

        public   void startTimer(){
            if(isDestroyStart)
                return;
            soundFitilPlay.play(0.4f);
           
            isDestroyStart=true;
            textTimer.enabled=true;

            textTimer.text=step.ToString() ;
        }

        public override void destroy(){   
            base.destroy(); 
        }
    }
