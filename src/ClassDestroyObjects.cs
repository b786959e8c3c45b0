/*
 * Breakable physics object that turns fire, blasts and hard collisions into destruction.
 * Collisions are ignored for the first 20 physics steps. After that, collision force is graded
 * against two thresholds: a cracked sprite that halves the destroy threshold, or destruction,
 * possibly after a delay. Fire and blasts go through startBlowAndDesroy, which spawns an explosion
 * object or makes fragments at once. Fragment creation also passes destruction to a linked object
 * and clears isLive for the base class to remove this one. Once isDestroyStart is set, collisions
 * do nothing.
 */
using UnityEngine;
using System.Collections; 

    public class ClassDestroyObjects : ClassDynamicObjects{
        
        [HideInInspector]
        public bool isDestroyStart=false;
        [HideInInspector]
        public bool isCrakStart=false;

	
        private int timeInLive=0;
        private bool isAlowFirstDetectDamage=false;
        private bool isStartDestroyFromCollision=false;

        public string destoryFromTagObject="?";
        public GameObject oskolki;
         public Sprite picCrak;
        public GameObject blow;
        public GameObject destroyWithObject;
        public GameObject destroyFromObject;
        public bool isDestroyWithObjectWithOskolok;
        public float kRadiusBlow=1f;
        public bool isFireing=false;

        public bool isAllowDestroyFromFire=true;
        public bool isAllowDestroyFromBlow=true;
        [HideInInspector]
        public bool isAllowDestroyFromCollision=true;


        public int timeStayInFireWoodTrigger=0;
        public int timeDestroyFromFire=90;
        public bool isStayInFireWoodTrigger;

        private bool isActionAnalizeImpuls=false;
        private bool isWaitAfterCrack=false;
       
        public override void Start(){  
            base.Start();
         
	   }  

        /// <summary>
        /// The first argument sets the crack threshold and the second the destroy threshold. The
        /// collider's shared material is cloned before friction or bounciness change, so other
        /// colliders keep theirs. A value of 0 or less keeps the material's own, and without a box
        /// or circle collider, or without a material, nothing changes.
        /// </summary>
        public virtual void createOwnPhysicParam(float baseCrack,float baseImpact){
            impactToDestroy=baseImpact; 
            impactToCrack=baseCrack; 
            if (ownFriction>0 || ownBounciness>0){
				Collider2D classCol= GetComponent<BoxCollider2D>();
                if(classCol==null){
                    classCol= GetComponent<CircleCollider2D>();
                }
			    if(classCol != null &&  classCol.sharedMaterial!=null){
					var newMaterial= PhysicsMaterial2D.Instantiate(classCol.sharedMaterial);
					if(ownFriction>0)
						newMaterial.friction=ownFriction;
					if(ownBounciness>0)
						newMaterial.bounciness=ownBounciness;	 
                    classCol.sharedMaterial=newMaterial;						
			    }
            }
        }
        public override void  FixedUpdate (){ 
             base.FixedUpdate (); 
             // Contacts during the first 20 FixedUpdate calls cause no damage.
             if(!isAlowFirstDetectDamage){
                timeInLive++;
                if(timeInLive==20){ 
                    isAlowFirstDetectDamage =true;
                }
             }
            // isStayInFireWoodTrigger is cleared every step, so the count only grows on steps
            // where it was set again. The count is never reset, and fire destruction starts once
            // it exceeds timeDestroyFromFire: on the 91st counted step with the default 90.
            if (!isDestroyStart && isStayInFireWoodTrigger) {
                if (!isFireing) {
                    timeStayInFireWoodTrigger++;
                    if (timeStayInFireWoodTrigger > timeDestroyFromFire)
                        startDestroyFromFire ();
                }
                isStayInFireWoodTrigger = false;
            }
        }


        public override void onFire(ClassFire classObjfire){
                if(!isDestroyStart){   
                     base.onFire(classObjfire);
                    if(timeInFire2==0){ 
                       startDestroyFromFire();
                    }
                }
        }
        public  override void  onBlow(Vector3 posBlow,float kForce=1f){  
              if(!isDestroyStart){
                    base.onBlow(posBlow,kForce);
                    startDestroyFromBlow();
              }
        }
        public virtual void startDestroyFromFire(){
            if(!isAllowDestroyFromFire)
                return;
            isFireing=true;
            startBlowAndDesroy();
        }
        public virtual void startDestroyFromBlow(){
            if(!isAllowDestroyFromBlow) return;
            startBlowAndDesroy();
        } 
        /// <summary>
        /// isDestroyStart is set first, which stops further collision damage. With a blow prefab,
        /// which must carry ClassBlow, no fragments are made here and isLive stays true.
        /// </summary>
        public  virtual void startBlowAndDesroy(float kForce=1){
            isDestroyStart=true;
            if(blow!=null){
                 GameObject newBlow=Instantiate(blow,transform.position,Quaternion.identity);
                 newBlow.GetComponent<ClassBlow>().parentObj=gameObject;
                 newBlow.GetComponent<ClassBlow>().kForce=kForce;
                 newBlow.GetComponent<ClassBlow>().kRadius=kRadiusBlow;
            }else{  
                 createOskoloks();
            }
        }
        public virtual  void OnMiddleAnimation(){
             createOskoloks();
        }

        public virtual void OnCollisionEnter2D(Collision2D collision){
            if(isDestroyStart)
                return;     
            if(!isAllowDestroyFromCollision) return;  
            if(isAlowFirstDetectDamage){
              detectDamage(collision);
            }
        }
        public virtual void OnCollisionStay2D(Collision2D collision){
              if(isDestroyStart)
                return;     
              if(!isAllowDestroyFromCollision) return;  
              if(isAlowFirstDetectDamage){
                 detectDamage(collision);
              }
        }
        /// <summary>
        /// A hit from destroyFromObject, or from an object whose tag equals destoryFromTagObject,
        /// counts as force 9999. An impactToDestroy of 0 turns collision damage off, and for one
        /// second after a crack nothing is checked.
        /// </summary>
        public virtual void detectDamage(Collision2D collision,bool isRepeateFromOtherObject=false){
		    var objCollide=collision.gameObject;  
            var isDestroyNow=false;
            if(!isDestroyStart){
             if(destroyFromObject==objCollide)
                isDestroyNow=true;
            if(destoryFromTagObject==objCollide.tag)
                isDestroyNow=true;

            if(impactToDestroy!=0 && !isWaitAfterCrack){
                if(isDestroyNow){
                    setDamageFromCollision(collision,9999);
                }else{  
                    // Example: a relative velocity of (3, 4) gives 25 × 10 = 250. With thresholds
                    // 300 and 100 this cracks the object, or does nothing if it has already
                    // cracked.
                    var forceCollide=getForceCollideObject(collision);
                     
                    if(forceCollide>=impactToDestroy){ 
                         setDamageFromCollision(collision,forceCollide);
                    }else if(forceCollide>=impactToCrack && !isCrakStart){
                         setCrackFromCollision(collision,forceCollide);
                    }
                } 
            }
            } 
        }
        /// <summary>
        /// isCrakStart is set even without picCrak, so such an object never cracks later either.
        /// With a crack sprite, impactToDestroy halves (300 becomes 150) for the rest of its life.
        /// </summary>
        public virtual void setCrackFromCollision(Collision2D collision,float force){
            if(picCrak!=null && !isCrakStart){
                (render as SpriteRenderer).sprite=picCrak;
                impactToDestroy=impactToDestroy/2;
                isWaitAfterCrack=true;
                Invoke("waitAfterCrack",1f);
            }
            isCrakStart=true;
        }
        private void waitAfterCrack(){
            isWaitAfterCrack=false;
        }
		/// <summary>
		/// This runs once per object. With timeWaitDestroy above 0, the crack stage comes first and
		/// fragments follow after that many seconds of scaled time. isDestroyStart stays false
		/// during the wait, but a second destruction cannot start here.
		/// </summary>
		public virtual void setDamageFromCollision(Collision2D collision,float force){
			if(!isStartDestroyFromCollision){
				isStartDestroyFromCollision=true;
				if(timeWaitDestroy==0){
					createOskoloks();	     
				}else{
                    setCrackFromCollision(collision, force); //Этап перелома тоже есть
                    StartCoroutine(waitDestroyFromCollision());	    
				}	
			}
		}
	 
		private IEnumerator waitDestroyFromCollision(){								  
			yield return new WaitForSeconds(timeWaitDestroy);
			 createOskoloks();	
		}	
	    /// <summary>
	    /// Fragments copy this object's position, rotation and scale. isDestroyStart is set before
	    /// the linked object is told, so two objects linked to each other stop after one round.
	    /// </summary>
	    public virtual void createOskoloks(){
            isDestroyStart=true; 
            if(oskolki!=null){    
                GameObject osk=Instantiate(oskolki,transform.position,transform.rotation); 
                osk.transform.localScale=transform.localScale;
                var classOsk=osk.GetComponent<ClassOskolkiMasloAll>();
                if(classOsk!=null){ 
                    classOsk.setData(getImpForOskoloks(),getRotationForOskoloks(),this.render.material.color,body.velocity); 
                }
            }
            if(destroyWithObject!=null){
                destroyWithObject.GetComponent<ClassDestroyObjects>().destoyFromOtherObject();
            }
            isLive=false;
		}
        /// <summary>
        /// Without isDestroyWithObjectWithOskolok the object is only deactivated, with no fragments
        /// and with isLive left true.
        /// </summary>
        public virtual void destoyFromOtherObject(){
            if(isDestroyStart)return;
            if(!isDestroyWithObjectWithOskolok){
                this.gameObject.SetActive(false);
            }else{
                createOskoloks();
            }  
        }
		public virtual float getForceCollideObject(Collision2D collision){
			return collision.relativeVelocity.sqrMagnitude*10;
		}
		
		
		public virtual Vector2 getImpForOskoloks(){
			return new Vector2(1.6f,2.1f);
		}
		public virtual Vector2 getRotationForOskoloks(){
			return new Vector2(0.1f,0.3f);
		}
        

    }
