/*
 * Base behaviour for scene objects. It finds the sprite renderer, removes the object in Update
 * once isLive is false, glides it toward a target with SmoothDamp, and runs fade-in, fade-out and
 * darkening coroutines that also reach child objects. Out-of-screen checks and removal both go
 * through isLive, which Update reads every frame. A static helper pauses or resumes the game by
 * switching Time.timeScale and broadcasting the change to active GameObjects. Final cleanup
 * happens in OnDestroy, which runs the overridable destroy at most once so subclasses can release
 * their own state there.
 */
using UnityEngine;
using System.Collections;
 

    public class ClassBaseGameObject : ClassBaseObject{
       
        /// <summary>
        /// World position of the screen's top-right corner, set once in Start from the main camera.
        /// Start throws if no camera is tagged MainCamera, because Camera.main is then null.
        /// </summary>
        protected Vector3 worldScreenSize ;
        [HideInInspector]
        public bool isLive=true;
        public bool isRemoveFirstOutOfScreen=true;
        public bool isVisible=true;
    

        protected bool isDestroyWas;

        [HideInInspector]
        public  Renderer render=null;
        [HideInInspector]
		public  bool isMove=false;
        public bool isPause=false;
        private Vector3 targetMove;
        private float timeMove;
        private Vector3 startSpeed;
		public bool isInWaterNow=false;
        private bool isOnDestroyHappened = false; 
 
        public override void Start(){
            base.Start();

            // The sprite is looked for on the object first, then on a child named "New Sprite",
            // then on one named "sprite". render can stay null; the fade and darken coroutines then
            // change no colour but still wait and end as usual.
            render = GetComponent<SpriteRenderer>();
            if(render== null){
                Transform child=transform.Find("New Sprite");
                if(child==null)
                   child=transform.Find("sprite");
                if(child!=null){
                    render = child.GetComponent<SpriteRenderer>();
                }
            }
            if(render!= null){
                render.enabled=isVisible;
            }
         
            worldScreenSize = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height , 0));
			
            if(isRemoveFirstOutOfScreen){
                removeFirstIfOutOfScreen();
            }

        }
        void Awake(){
     
        }
	    public virtual  void testOutScreen(){      
            // The bounds are symmetric about the world origin. With outScreenX 10, an x of 10.5 or
            // -10.5 is outside, but exactly 10 is not. The default reaction only clears isLive, so
            // removal follows on the next Update.
            if(
                transform.position.x > ClassLevelController.LevelController.outScreenX || 
                transform.position.x<-ClassLevelController.LevelController.outScreenX  || 
                transform.position.y > ClassLevelController.LevelController.outScreenY || 
                transform.position.y<-ClassLevelController.LevelController.outScreenY
            ){
                     
			    actionIfOutOfScreen();
            }
            
	    }	
	    public virtual void actionIfOutOfScreen(){
		    isLive=false;
	    }
        /// <summary>
        /// The scale only takes the values 0 and 1, and nothing is sent when it already has the
        /// wanted value. FindObjectsOfType skips inactive objects, so they never get
        /// setPauseResumeGame. WaitForSeconds uses scaled time, so the fades below stall while the
        /// scale is 0.
        /// </summary>
        public static void SetPauseResumeGameToAll(bool isPause){
            int newTimeScale=(isPause)?0:1;
            if(Time.timeScale!=newTimeScale){
                Time.timeScale=newTimeScale;
                Object[] arr =FindObjectsOfType(typeof(GameObject));
                foreach(GameObject objGame in arr){
                    objGame.SendMessage("setPauseResumeGame",isPause,SendMessageOptions.DontRequireReceiver);
                }
            }
        }
		  
         public virtual void setPauseResumeGame(bool isSetPause){
              isPause=isSetPause;
            
         }
		public virtual void removeIfIsLiveFalse(){
				Destroy(gameObject);			
		}
        public virtual void removeFirstIfOutOfScreen(){
           
        }

	    // проявление со скрытности
	    public void startAlphaFrom0To(float endAlpha=0.5f,float step=0.03f){
		    StartCoroutine(setAlphaFrom0To(endAlpha,step));
	    }
	    /// <summary>
	    /// Alpha starts at 0 and grows by step after each 0.03 s wait, for as long as it is at most
	    /// endAlpha. With the defaults 0.5 and 0.03 it is set 17 times, from 0 to 0.48, so the
	    /// final value can fall short of endAlpha. step must be positive or the loop never ends.
	    /// </summary>
	    public IEnumerator setAlphaFrom0To(float endAlpha,float step){
		    float curAlpha=0f;
		    while(curAlpha<=endAlpha){ 
				if(render!=null){
				Color curColor=render.material.color;
				curColor.a=curAlpha;
				render.material.color=curColor;		            	             	  
				}
             	yield return new WaitForSeconds(0.03f);
			    curAlpha+=step; 
		    }      
			endActionAlphaFrom0To();
	    }
   
            public virtual void endActionAlphaFrom0To(){}

            public void receiveEvent(string nameObject,string nameEvent){}
        //============ Alpha ===============
        // исчезновение
        public void startAlphaTo0(bool isDestory=true,float step=0.03f){   
            // Direct children with a ClassBaseGameObject start the same fade first, and each
            // repeats this for its own children, so a whole hierarchy fades at one pace.
            foreach(Transform child in this.transform){
             
                ClassBaseGameObject classGO=child.gameObject.GetComponent<ClassBaseGameObject>();
                if(classGO!=null){ 
                    classGO.startAlphaTo0(isDestory,step);
                }
            }
            StartCoroutine(setAlpha0(isDestory,step));
        }
	    /// <summary>
	    /// Alpha runs down from 1 by step every 0.03 s while it stays at or above 0. With step 0.03
	    /// it is set 34 times and ends near 0.01, not 0, before endActionAlpha0 runs and, if
	    /// isDestory is set, the object is destroyed.
	    /// </summary>
	    public IEnumerator setAlpha0(bool isDestory=true,float step=0.03f){
		       float curAlpha=1f;
		       while(curAlpha>=0f){ 
					if(render!=null){
					Color curColor=render.material.color;
					curColor.a=curAlpha;
					render.material.color=curColor;		
					}
		            	             	  
             	    yield return new WaitForSeconds(0.03f);
			        curAlpha-=step; 
		       }      
			   endActionAlpha0();
               if(isDestory)
                  Destroy(gameObject);  
	    }
        public virtual void endActionAlpha0(){
            StopCoroutine(setAlpha0(true,0.03f));
        }    
        // исчезновение
        //============ Black ===============
        public void startToBlack(float toEnd=0f,float step=0.01f){
            foreach(Transform child in this.transform){
             
                ClassBaseGameObject classGO=child.gameObject.GetComponent<ClassBaseGameObject>();
                if(classGO!=null){ 
                    classGO.startToBlack(toEnd,step);
                }
            }
            StartCoroutine(setBlack(toEnd,step));
        }
	    /// <summary>
	    /// Red, green and blue are set together to one grey level, and alpha is left as it is. With
	    /// the defaults (toEnd 0, step 0.01) there are about 101 settings, roughly three seconds.
	    /// </summary>
	    public IEnumerator setBlack(float toEnd,float step){
	       float col=1f;
		   while(col>=toEnd){ 
				if(render!=null){
				Color curColor=render.material.color;
				curColor.b=col;
                curColor.g=col;
                curColor.r=col;
				render.material.color=curColor;		
				}
		            	             	  
             	yield return new WaitForSeconds(0.03f);
			    col-=step; 
		    }      
            // Float steps can stop just above toEnd, so the colour is set to exactly toEnd at the
            // end.
            if(render!=null){
            Color curColor2=render.material.color;
                curColor2.b=toEnd;
                curColor2.g=toEnd;
                curColor2.r=toEnd;
				render.material.color=curColor2;	
            }
			endActionBlack();
             
        }
        public virtual void endActionBlack(){
            StopCoroutine(setAlpha0(true,0.03f));
        }    
        // >>>>>>>>>>>>> Полет
		public virtual void startMoveTo(Vector3 target,float timeMove,Vector3 startSpeed){
            
			// startSpeed is the starting SmoothDamp velocity, and its magnitude must exceed 0.1 or
			// the first Update jumps straight to the target. Vector3 == allows a tiny tolerance,
			// so a target practically at the current position ends the move at once.
			targetMove=target;
            this.timeMove=timeMove;
            this.startSpeed=startSpeed;
            isMove=true;

            if(target==transform.position){
                moveHasStoped();
            }
		}
	    public virtual void Update () {
            if(!isLive){
                removeIfIsLiveFalse();
            }else{
		        if(isMove){
                  // SmoothDamp writes its current velocity back into startSpeed. The glide
                  // therefore ends once that velocity drops to 0.1 or below; the position then
                  // snaps to the target and moveHasStoped is called.
                  if(startSpeed.magnitude > 0.1f ){
                    transform.position = Vector3.SmoothDamp(transform.position,targetMove,ref startSpeed,timeMove);
                  }else{
                        transform.position = targetMove;
                        moveHasStoped();
                  }
                }
            }
	    }
        // <<<<<<<<<<<<< Полет 
        public virtual  void moveHasStoped(){
            isMove=false;
        }
        public virtual void inWaterEnter(){
            isInWaterNow=true;
        }
        public virtual void inWaterExit(){
            isInWaterNow=false;
        }
        /// <summary>
        /// isDestroyWas keeps this to one run. The expected caller is OnDestroy, which sets
        /// isOnDestroyHappened first. Any earlier call prints an error message, and it also makes
        /// the later call from OnDestroy return early, so overrides do their cleanup at that
        /// earlier moment.
        /// </summary>
        public virtual void destroy(){
            if(isDestroyWas) return;
            isDestroyWas=true;
            if(!isOnDestroyHappened){
                print("!!!!!!!!!!!!!!!!!!!!!!!! ОШИБКА ClassBaseGameObject destroy "+this+"   - сработал destroy без OnDestroy !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
            }
        }

        void OnDestroy(){
            isOnDestroyHappened = true;
            destroy();
        }
    } 
