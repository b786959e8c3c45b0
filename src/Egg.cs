/*
 * Gives each egg its health and death handling and decides which egg gets a mouse press. The
 * mouseDown and mouseUp callbacks flag every egg within 0.9 units of the pointer. TestMouseNeast
 * then hands the press or release to the nearest flagged egg, which posts EGG_MOUSE_DOWN or
 * EGG_MOUSE_UP. Damage arrives from collisions, bee hits, fire, blows and water: a crack halves
 * the destroy threshold, and createOskoloks shatters the egg. Deaths post EGG_DIE and bump a
 * PlayerPrefs counter. Static lists track all eggs and bad eggs, and destroy removes the egg from
 * both.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Random = UnityEngine.Random;

public class Egg : EggEpidem {
	/// <summary>
	/// PlayerPrefs key for the lifetime count of broken eggs, read by GetCountBroken and written by
	/// AddCountBroken.
	/// </summary>
	public static string COUNT_BROKEN_EGGS = "COUNT_BROKEN_EGGS1";
    public static string EGG_DIE = "EGG_DIE";
    /// <summary>
    /// Holds only eggs with isGoodEgg false; filled in Start, emptied in destroy, iterated by
    /// StartSmehAllBad.
    /// </summary>
    public static ArrayList ArrEggsBad = new ArrayList();
    public static string EGG_MOUSE_DOWN = "EGG_MOUSE_DOWN";
    public static string EGG_MOUSE_UP = "EGG_MOUSE_UP";
    /// <summary>
    /// Every started egg; TestMouseNeast scans it to find the nearest flagged egg.
    /// </summary>
    private static List<Egg> ArrAllEggs = new List<Egg>();
    public float baseImpactToCrack = 5f;
    public float baseImpactToDestroy = 10f;
    private int currentCountBeeTouch;
    /// <summary>
    /// Bee-hit budget: with 40, the 20th counted hit cracks the egg and the 41st shatters it.
    /// </summary>
    public int countBeeTouch = 40;
    /// <summary>
    /// Only incremented, so idd values keep rising for the life of the process.
    /// </summary>
    private static int ID = 0;
    public static int CountAngryEggsOnLevel = 0;
    public static int CountBrokenForAchi = 0;
    public GameObject eggSliz;
    public GameObject eggTresch;
    public GameObject ignorForDestroy;
    public GameObject ignorForCrack;
    public float kBreakStone = 5f;
    /// <summary>
    /// Count of submerged FixedUpdate steps before drowning; Start turns a value of exactly 200
    /// into 170.
    /// </summary>
    public float liveInWater = 170f;
    private bool isOscolokWithSliz = true;
    public float kBreakRock = 5f;
    public bool isOnlyStandartReactOnVeter;

    public bool isDestroyFromRock;
    public float kBreakEgg = 1f;
    public float kBreakWood = 1f;
    public float kBreakGlass = 1f;
    public float kCrackGround = 1f;
    public bool isRemovePeremIfJointBodyNull;
    [HideInInspector]
    public bool isGoodEgg;
    /// <summary>
    /// Grows every FixedUpdate, even while paused. OnCollisionEnter2D resets it on any collision
    /// once it exceeds 1, so two counted bee hits are at least two fixed steps apart.
    /// </summary>
    private int pauseBeeTouch;
    [HideInInspector]
    public int idd;
    [HideInInspector]
    public int timeInWater;

    [HideInInspector]
    public int timeInWaterFixed;
    [HideInInspector]
    public bool isMouseEvent;
    [HideInInspector]
    public bool isMousePress;
    [HideInInspector]
    public float distMouse;
    
    public bool isDied;
    public FixedJoint2D joint;
    public GameObject peremychka;
    /// <summary>
    /// Set only at the end of dieInWater; it stops removeIfIsLiveFalse from counting the egg twice
    /// and lets OnCollisionStay2D shatter the dead body.
    /// </summary>
    private bool isDieadAndStayOnLevel;
	
	public override void Start () {
		base.Start();

        if (!isGoodEgg){
            CountAngryEggsOnLevel++;
        }

        ID++;
        idd = ID;

        if (liveInWater == 200){
            liveInWater = 170f;
        }

        // Builds the crack and destroy thresholds from the inspector values; setCrackFromCollision
        // later halves impactToDestroy.
        createOwnPhysicParam(baseImpactToCrack, baseImpactToDestroy);

        tSkelet.SetActive(false);	

        if (!isGoodEgg){
            ArrEggsBad.Add(this);
        }
        if (body.bodyType == RigidbodyType2D.Static){
            isReactOnVeter = false; // Если это фон(статик), то на него ветер не действует
        }

        // destroy unregisters these same delegates, so a destroyed egg stops reacting to the
        // level's mouse events.
        NotificationCenter.getI.addCallback(ClassLevelController.EVENT_MOUSE_DOWN, mouseDown);
        NotificationCenter.getI.addCallback(ClassLevelController.EVENT_MOUSE_UP, mouseUp);

        ArrAllEggs.Add(this);
	}

	public override void onFireBlow(ClassBlowFire classObjfireBlow) {
		base.onFireBlow(classObjfireBlow);
		// Repeated blows start only one destruction.
		if (!isStartDie){
			startDestroyFromFire();
		}
	}

	public override void actionIfOutOfScreen() {
		base.actionIfOutOfScreen();
		ClassSound.InitAndPlay("sliz_2", 1,true, false);
		ClassSound.InitAndPlay("treskEgg", 0.5f,true, false);
	}

	public static void StartSmehAllBad() {
		foreach(Egg classObject in ArrEggsBad){
            if (!classObject.isStartDie){
                classObject.playAnim(EggAnimSmeh, 1f);
            }
		}
	}

    /// <summary>
    /// Only marks this egg as a candidate; the press itself is given by TestMouseNeast. Dying eggs
    /// are skipped unless their epidem is running.
    /// </summary>
    private void mouseDown(System.Object sender){
        if (isStartDie && !isEpidemAction){
            return;
        }

        distMouse = getDistMouse();
        if (distMouse < 0.9f){
            isMouseEvent = true;
        }
    }

   private void mouseUp(System.Object sender){
        if (isStartDie && !isEpidemAction){
            return;
        }

        distMouse = getDistMouse();
        if (distMouse < 0.9f){
            isMouseEvent = true;
        }else{
            isMouseEvent = false;
            if (isExistsDistanceArea){
                cancelEpidemDisaster();
            }
        }
    }

    private void setMouseDownReal(){
         if (isStartDie && !isEpidemAction){
            return;
        }
        isMousePress = true;
        NotificationCenter.getI.postNotification(EGG_MOUSE_DOWN, gameObject);
    }

    private void setMouseUpReal(){
        // A release posts only when this egg actually received the press.
        if (isMousePress){
            isMousePress = false;
            NotificationCenter.getI.postNotification(EGG_MOUSE_UP, gameObject);
        }
    }

    /// <summary>
    /// Example: flagged eggs A at 0.5 and B at 0.3 give B the event, and both flags are cleared. On
    /// equal distances the strict comparison keeps the egg that comes first in ArrAllEggs.
    /// </summary>
    public static void TestMouseNeast(bool isWasDown){
        float mDist = float.MaxValue;
        Egg minEgg = null;
        foreach (Egg item in ArrAllEggs){
            if (item.isMouseEvent){
                float itemDist = item.distMouse;
                if (itemDist < mDist){
                    mDist = itemDist;
                    minEgg = item;
                }
                item.isMouseEvent = false;
            }
        }

        if (minEgg != null){
            if (isWasDown){
                minEgg.setMouseDownReal();
            }else{
                minEgg.setMouseUpReal();
            }
        }

        // Press state is reset only after setMouseUpReal has read isMousePress.
        if (!isWasDown){
            foreach (Egg item in ArrAllEggs){
                item.isMouseEvent = false;
                item.isMousePress = false;
            }
        }
    }

    private float getDistMouse(){
        Vector3 mPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Zeroing z makes the distance planar to the egg.
        mPos.z = 0;
        return Vector3.Distance(transform.position, mPos);
    }

	public override void removeIfIsLiveFalse()	{
        // Drowned eggs were already counted and announced in dieInWater.
        if (!isDieadAndStayOnLevel){
            AddCountBroken();
            NotificationCenter.getI.postNotification(EGG_DIE, gameObject);
        }
        
        base.removeIfIsLiveFalse();
    }

	public override void effectFromVeter() {
        if (isPause){
            return;
        }
        // The later checks run only after base.effectFromVeter has already been applied.
        if(transform.Find("perem") != null){ // Если с помощью перемычки висит кирпич, то перемычка на кирпич воздействия не окузывает
            return;
        }
        if (!isReactOnVeter){
            return;
        }
        base.effectFromVeter();
		if (isInWaterNow){
            return;
        }

		if (isDied){
			return;
		}
        
        if (isInWater){
			return;
		}

        if (isOnlyStandartReactOnVeter){
            return;
        }

        float angularVelocityAbsolute = Mathf.Abs(body.angularVelocity);
        // Spin below 120 is raised, for example to 162.5 when coursVeter and kVeter are 1, and
        // spin above 230 is capped; values in between are left alone.
        if (angularVelocityAbsolute < 120f){
            body.angularVelocity = 130 * ClassIconController.coursVeter * kVeter * 1.25f;
        }else if (angularVelocityAbsolute > 230f){
            body.angularVelocity = 230 * ClassIconController.coursVeter;
        }
	}

	public override void onFire(ClassFire classObjfire) {
        if (isPause) {
            return;
        }
        base.onFire(classObjfire);
        // Plays the EggAnimBol animation on every tenth value of timeInFire2.
        if (timeInFire2 % 10 == 0){
            playAnim(EggAnimBol, 1f);
        }
        
        ClassLevelController.LevelController.resetTimeWaitLose(); // Чтоб яйца всегда взрывались от огня
    }

    /// <summary>
    /// Reuses the drowning fade and turns the skeleton black.
    /// </summary>
    public override void startDestroyFromFire(){
        isStartDie = true;
        isFireing = true;
        
        ClassLevelController.LevelController.resetTimeWaitLose(); // Чтоб яйца всегда взрывались от огня
        playAnim(EggAnimBol, 1f);
        
        tSkelet.SetActive(true);
        tSkelet.GetComponent<SpriteRenderer>().material.color = new Color(0f,0f,0f, 1f);
        // Started by name so that StopCoroutine("dieInWater") in destroy can stop it.
        StartCoroutine("dieInWater");
    }

	public override void startDestroyFromBlow() {
        if (!isAllowDestroyFromBlow){
            return;
        }
		// The isStartDie guard keeps a second blow from shattering the egg twice.
		if (!isStartDie){
			isStartDie = true;
			createOskoloks();
		}
	}

	public override void FixedUpdate () {
		base.FixedUpdate();
        pauseBeeTouch++;

		if (isPause){
			return;
		}

        if (isRemovePeremIfJointBodyNull){
            // The flag is cleared after the destroy, so the removal happens only once.
            if (joint == null || joint.connectedBody == null){ // Если первая перемычка была сломана, то убираем вторую
                if (peremychka != null){
                    Destroy(peremychka);
                    isRemovePeremIfJointBodyNull = false;
                }
            }
            
        }

        // Drowning is only tested while the water disaster is active and the egg is not already
        // dying.
        if (!isStartDie){
            if(ClassWaterDisaster.IsWaterInAction){
                testDieInWater();
            }
        }
	}

    public void stopActionWater(){
        timeInWater = 0;
        timeInWaterFixed = 0;
        isLockBaseAnim = false;
        isInWater = false;
        isInWaterNow = false;
    }

	private void testDieInWater(){
        // The egg counts as submerged when the water is more than 0.2 above its centre. Each
        // submerged step adds one, and death comes when the count equals liveInWater, for example
        // on the 170th step. Each dry step takes one back off.
        if ( (ClassWaterDisaster.WaterDisaster.curUpYWater - transform.position.y) > 0.2f){
			isLockBaseAnim = true;
			isInWater = true;
			if (++timeInWater == liveInWater){
				isStartDie = true;
				tSkelet.SetActive(true);
				StartCoroutine("dieInWater");
			}
		}else{
			if (timeInWater > 0){
				timeInWater --;
				isInWater = false;
			}
		}
	}

	/// <summary>
	/// Fades every partEgg child, or the "New Sprite" child of eggTelo, by 0.05 alpha every 0.05 s.
	/// Alpha goes from 1 to 0 in 21 steps, about 1.05 s, with the -0.02 limit absorbing float
	/// drift. The body then stays on the level: massCircle is removed, drag is zeroed, collisions
	/// no longer destroy it, and the death is counted and posted.
	/// </summary>
	private IEnumerator dieInWater() {
        // The child count is taken once, before the fade starts.
        int countChildMass = transform.childCount;
        float alpha = 1f;
        SpriteRenderer curSprite = null;
        while (alpha >= -0.02f){
            for (int i = 0; i < countChildMass; i++) {		
                GameObject parent = transform.GetChild(i).gameObject;
                if (parent.tag == "partEgg"){ // Глаза и телоа					
                    curSprite = parent.GetComponent<SpriteRenderer>();
                    if (parent.name == "eggTelo"){// Тело яйца содержит в себя глаза с тегом angory и teloEgg(внешнее рисование тела)
                        Transform trans = parent.transform.Find("New Sprite");
                        curSprite = trans.GetComponent<SpriteRenderer>();
                    }
                    
                    if (curSprite != null){
                        ClassLevelController.LevelController.resetTimeWaitLose(); // Вешмаем таймер на проигрыш, если яйцо и так погибло
                        Color cr = curSprite.material.color;
                        cr.a = alpha;
                        curSprite.material.color = cr;
                    }
                }
            }
            alpha-= 0.05f;
            yield return new WaitForSeconds(0.05f);
        }
        Destroy(massCircle);
        biggestCircle.density = 1.8f;
        isAllowDestroyFromCollision = false;
        isDied = true;
        isDieadAndStayOnLevel = true; // Провекра в removeIfIsLiveFalse и на ожидание
        body.angularDrag = 0;
        body.drag = 0;
        AddCountBroken();
        NotificationCenter.getI.postNotification(EGG_DIE, gameObject);
	}

	public override void OnCollisionEnter2D(Collision2D collision) {
        base.OnCollisionEnter2D(collision);
        if (pauseBeeTouch > 1){ // Пчелы наносят урон, в том числе самое первое яйцо и самую последнюю пчелу. Чтоб избавиться от "бонусного" урона - создается иммунитет после первого удара
            pauseBeeTouch = 0;
            if (collision.gameObject.tag == "bee"){
                ClassBee bee = collision.gameObject.GetComponent<ClassBee>();
                if (bee != null && bee.curAim != null && bee.curAim.gameObject == gameObject){ // Защита от ложных обращений, пчелы думали, что бьют яйцо, но бей било другое тело, но имеющее общую точку с телом яйца
                    // Only hits from a bee whose curAim is this egg are counted.
                    currentCountBeeTouch ++;

                    if (currentCountBeeTouch > countBeeTouch){
                        createOskoloks();
                    }else{
                        if (currentCountBeeTouch % 3 == 0 && !isStartDie){
                            playAnim(EggAnimBol, 1f);
                        }
                        // Integer division: a countBeeTouch of 41 cracks the egg on hit 20.
                        if (currentCountBeeTouch == countBeeTouch / 2){ // Если яйцо потеряло половину здоровья - начинает трескать~
                            // A null collision gets past the bee filter in setCrackFromCollision.
                            setCrackFromCollision(null, 0);
                        }
                    }
                }
            }
        }        
    }

	public override void inWaterEnter() {
        base.inWaterEnter();
    }

    public override void inWaterExit() {
        base.inWaterExit();
    }

    public override void setCrackFromCollision(Collision2D collision, float force) {
        if (ignorForCrack != null){
            if (collision != null && ignorForCrack == collision.gameObject){
                return;
            }
        }
        if (collision != null){
            if (collision.gameObject != null){
                if (collision.gameObject.tag == "bee"){
                    return; // Для того, что яйцо не сразу трещит от пчелы
                }
            }
        }

        // A crack happens once and halves impactToDestroy, so 10 becomes 5.
        if (isCrakStart == false) {
            eggTresch.GetComponent<SpriteRenderer>().enabled = true;
			eggTresch.GetComponent<ClassBaseAnimation>().playAnimate();	
            impactToDestroy /= 2;
            isCrakStart = true;
            if (!isStartDie){
                playAnim(EggAnimBol, 1f);
            }
        }
    }

	public override void OnCollisionStay2D(Collision2D collision){		
        base.OnCollisionStay2D(collision);
        if (isDieadAndStayOnLevel){
            // The dead body shatters without the eggSliz object when it touches
            // destoryFromTagObject.
            if (collision.gameObject.tag == destoryFromTagObject){
                isOscolokWithSliz = false;
                ClassSound.InitAndPlay("treskEgg", 0.5f,true, false);
                createOskoloks();
            }
        }
		
	}

    public override void detectDamage(Collision2D collision, bool isRepeateFromOtherObject = false) {
	   // Rock hits shatter the egg only when isDestroyFromRock is set; ship hits shatter it
	   // always.
	   if (!isDestroyStart){
           GameObject obj = collision.gameObject;

            if (isDestroyFromRock){
                if (obj.tag == "rock"){
                    createOskoloks();
                    return;
                }
            }
            if (obj.tag == "ship"){ // Корабль яйцам не выдерживает
                createOskoloks();
            }else{
                base.detectDamage(collision, isRepeateFromOtherObject);}
        }
    }

	public override void createOskoloks(){
        if (isOscolokWithSliz){
            GameObject cloneSliz = Instantiate(eggSliz);
            // The eggSliz copy is placed below the centre by its half-height divided by 1.5; an
            // extent of 0.3 places it 0.2 lower.
            cloneSliz.transform.position = new Vector3(transform.position.x, transform.position.y - cloneSliz.GetComponent<SpriteRenderer>().bounds.extents.y/1.5f, 0);
            cloneSliz.transform.localScale = new Vector3(1.2f, 1.2f, 0);
            ClassLevelController.LevelController.resetTimeWaitLose();
        }
        
        soundTresk.play(0.1f, false, false);
		// isDied is set before base.createOskoloks runs.
		isDied = true;
        base.createOskoloks();
	}

    public override void setDamageFromCollision(Collision2D collision, float force){
        if (ignorForDestroy != null){
            if (ignorForDestroy == collision.gameObject){
                return;
            }
        }
        // The first grad hit cracks the egg and a later one shatters it.
        if (collision.gameObject.tag == "grad"){
            if (!isCrakStart){
                setCrackFromCollision(null, 0);
            }else{
                createOskoloks();  
            }
            return;
        }
    
        // Unless ground is the destroying tag, ground can only crack the egg, and only when the
        // scaled force exceeds impactToCrack.
        if (collision.gameObject.tag == "ground" && destoryFromTagObject != "ground"){
            if (force > impactToCrack){ // Если было достаточно сильное воздейcтвие на "землю", и падеж яйца недостаточно силен
                setCrackFromCollision(null, 0);
            }
        }else{
            if (collision.gameObject.tag != "bee"){
                base.setDamageFromCollision(collision, force);
            }else{
                if (collision.gameObject.tag == "egg" && kBreakEgg == 0 && force > impactToCrack){
                    setCrackFromCollision(null, 0);
                }
            }
        }
    }

    public override float getForceCollideObject(Collision2D collision){
        float force = base.getForceCollideObject(collision);
        
        // Scales the force by the tag of the other object; with kBreakStone at 5, a force of 2
        // against stone becomes 10.
        if (collision.gameObject.tag == "stone") {force *= kBreakStone;}
        if (collision.gameObject.tag == "rock") {force *= kBreakRock;}
        if (collision.gameObject.tag == "egg") {force *= kBreakEgg;}
        if (collision.gameObject.tag == "wood") {force *= kBreakWood;}
        if (collision.gameObject.tag == "glass") {force *= kBreakGlass;}
        if (collision.gameObject.tag == "ground") {force *= kCrackGround;}

        return force;	
    }

	public override void destoyFromOtherObject() {
		createOskoloks();		
	}

    public static int GetCountBroken(){
		return PlayerPrefs.GetInt(COUNT_BROKEN_EGGS, 0);
	}

	public static void AddCountBroken(){
		// Adds one to the stored lifetime total and to the per-process CountBrokenForAchi.
		int countBroken = GetCountBroken() + 1;
		PlayerPrefs.SetInt(COUNT_BROKEN_EGGS, countBroken);

        CountBrokenForAchi ++;
	}

    public override void destroy(){
        // Repeated calls return early once isDestroyWas is set.
        if (isDestroyWas){
            return;
        }

        isDied = true;

        NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_DOWN, mouseDown);
        NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_UP, mouseUp);

        StopCoroutine("dieInWater");
        isStartDie = true;

        // Removing the egg from both static lists keeps the static loops away from destroyed eggs.
        ArrEggsBad.Remove(this);
        ArrAllEggs.Remove(this);
        base.destroy();
    }
}
