/*
 * Physics objects that share a static registry. Each instance joins it in Start and leaves it in
 * destroy. Static helpers use the registry to put bodies to sleep, wake them when disasters start,
 * switch wind on or off, and freeze non-real dynamic bodies as Static. Each physics step, a fully
 * dynamic body gets the wind force, has tiny velocities zeroed, feeds the global top speed and
 * checks whether it has left the screen.
 */
using UnityEngine;
using System.Collections; 

    public class ClassDynamicObjects : ClassStaticObjects{
	 
        public bool isTestOutScreen=true;

        /// <summary>
        /// Objects appear here only after their Start has run. Being static, the list outlives the
        /// scene unless something clears it.
        /// </summary>
        public static ArrayList ArrDynamicObjClass=new ArrayList(); 
        /// <summary>
        /// The highest body speed seen so far; it is never reset here.
        /// </summary>
        public static float MaxSpeed=0f;

        [HideInInspector]
        public bool isInWater;
        public bool isOskolokConnected;

        public float kVeter=1f;
        public float dopRVeterInWater=1f;
        private bool isStartVeter=false;
        public bool isReactOnVeter=true;
        public bool isCalculateMaxSpeed=true;

        public bool isSleepInFirst=true;

        public string ignorWakeUpFromDisaster=string.Empty;
        public bool isWakeUpFromStartDisaster=true;


        public override void Start(){   
           base.Start();
            isRealDynamicBody=true; 
            ArrDynamicObjClass.Add(this);
        }
        public static void SetAllToSleep(){
            foreach(ClassDynamicObjects objClass in ArrDynamicObjClass){
                  if(objClass!=null){
                      if(objClass.body!=null ){
                          if(objClass.isSleepInFirst){
                              objClass.body.Sleep();
                          }
                      }
                  }

            }
        }
        public static void SetAllWakeUp(){
            var arrNameOnStart =ClassBaseIconDisaster.GetNameStartedDisasters();

            foreach(ClassDynamicObjects objClass in ArrDynamicObjClass){
                  if(objClass!=null){
                      if(objClass.body!=null){
                          bool isWakeUpAV=true;
                          if(!objClass.isWakeUpFromStartDisaster){ 
                              isWakeUpAV=false;
                              continue;
                          }
                          foreach(string nameOnStart in arrNameOnStart){
                              // Example: an ignorWakeUpFromDisaster of "X" keeps the body asleep
                              // while "X" is among the started disasters. An empty value ignores
                              // nothing.
                              if(objClass.ignorWakeUpFromDisaster!=string.Empty && objClass.ignorWakeUpFromDisaster==nameOnStart){
                                 isWakeUpAV=false;
                                 break;
                              }
                          }

                          if(isWakeUpAV)                           
                            objClass.body.WakeUp();
                      }
                  }
            }
        }

        public override void  FixedUpdate (){  
             base.FixedUpdate ();
            if(body!=null){
                if(body.bodyType!=RigidbodyType2D.Kinematic && body.bodyType!=RigidbodyType2D.Static){
                 // Эффекты действия ветра
                 if(isStartVeter){
                    effectFromVeter(); 
                 }
                 float vSpeed=body.velocity.magnitude; 
                 // Speeds below 0.01 are zeroed so resting bodies stop drifting.
                 if(vSpeed!=0f && vSpeed<0.01f)
                   body.velocity=new Vector2(0,0); 
                   if(isCalculateMaxSpeed && vSpeed>MaxSpeed){
                     MaxSpeed=vSpeed;
                  }
                    if(isTestOutScreen){
                        testOutScreen();                    
                    }
                }
            }
        }   
        public virtual void effectFromVeter(){
            if(isPause)return;

            float mass=body.mass;
            float kVeterAct=kVeter;
            if(isInWaterNow)
                kVeterAct*=dopRVeterInWater;

		    // Scaling by mass gives every body the same acceleration. Example: kVeter 1, water
		    // factor 0.5, coursVeter 2 and mass 3 give a force of -3 along x, an acceleration of
		    // -1; a positive coursVeter pushes toward negative x.
		    body.AddForceAtPosition(new Vector2( - kVeterAct * ClassIconController.coursVeter *  mass , 0),body.position);			 
	    }
        public static void StartOrStopVeterAll(bool isStart){
            foreach(ClassDynamicObjects objClass in ArrDynamicObjClass){
                   objClass.startOrStopVeter(isStart);
            }
        }
        private void startOrStopVeter(bool isStart){
            isStartVeter=isStart;
        }

        public static void SetRealDymanic(){
             foreach(ClassDynamicObjects objClass in ArrDynamicObjClass){ 
                   // Any registered body whose isRealDynamicBody is false becomes Static, for
                   // example dynamite whose isDynamicBodyForJoint is off.
                   if(objClass.body && !objClass.isRealDynamicBody){
                     objClass.body.bodyType=RigidbodyType2D.Static;      
                   }
            }
        }
        public override void destroy(){
            ArrDynamicObjClass.Remove(this);
            
            base.destroy();
        }
    }
