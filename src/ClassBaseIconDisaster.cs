/*
 * Manages a clickable disaster icon through three phases: selected (outlined yellow and enlarged),
 * started (outlined red, optionally counting down) and closed (half transparent and no longer
 * clickable). Every icon registers itself in a shared static list in Start. Mouse-down and
 * mouse-up notifications only record whether the pointer is within 0.9 world units of an icon.
 * TestMouseNeast then hands the press to the nearest flagged icon, so overlapping icons never both
 * react. Subclasses override setActivate, setDeactivate, setStartDisaster and timerOver to attach
 * their own effect, and call setDisasterOver when that effect ends.
 */
using UnityEngine;
using System.Collections;

public class ClassBaseIconDisaster : ClassBaseGameObject {

	[HideInInspector]
	public string nameDisaster=string.Empty;
	[HideInInspector]
	public string nameDisasterEnglish=string.Empty;

	[HideInInspector]
	public static string NAME_DISASTER_HAIL="HAIL";

	[HideInInspector]
	public static string NAME_DISASTER_FLOOD="FLOOD";
	
	[HideInInspector]
	public static string NAME_DISASTER_LANDSLIDE="LANDSLIDE";

	[HideInInspector]
	public bool isWithTimer=false;

	/// <summary>
	/// True from selection until setDeactivate; isStarted marks the later phase in which the
	/// disaster is running.
	/// </summary>
	protected bool isActivate=false;

	[HideInInspector]
	public bool isStarted=false;

	/// <summary>
	/// Drives the countdown in FixedUpdate; only setStartDisaster sets it, and stop clears it.
	/// </summary>
	private bool isStartTimer=false;

	[HideInInspector]
	public int timeWork;

	[HideInInspector]
	public int stepTimer;

	[HideInInspector]
	public int startTimer;

	public UnityEngine.UI.Text textTimerW;
	public UnityEngine.UI.Text textTimerB;

	/// <summary>
	/// Last countdown value shown, so the tick sound plays once per new value instead of on every
	/// decrement.
	/// </summary>
	public float oldValueTimer=-1;

	private float scaleForObvodka=1.05f;

	public static string DISASTER_OVER="DISASTER_OVER";
	public static string DISASTER_SELECTED="DISASTER_SELECTED";
	public static string DISASTER_UNSELECTED="DISASTER_UNSELECTED";
	public static string MOUSE_DOWN_HAPPENED="MOUSE_DOWN_HAPPENED";
	public static string DISASTER_START="DISASTER_START";

	private Vector3 lastPos;

	[HideInInspector]
	public bool isMouseEvent=false;

	/// <summary>
	/// Shared registry of live icons, filled in Start and emptied in destroy; mouse routing and the
	/// query helpers iterate it.
	/// </summary>
	public static ArrayList ArrIconDisasterObjClass=new ArrayList();
	protected static GameObject ActivatedIcon=null;
	public static GameObject StartedIcon=null;

	/// <summary>
	/// Static sorting counter. Each outline raises it by 2, so the most recently outlined icon
	/// draws above earlier ones; ClearStatic resets it.
	/// </summary>
	private static int LayerOrder=2;

	[HideInInspector]
	public bool isMousePress=false;

	[HideInInspector]
	public float distMouse;

	public static bool IsMouseEventHappened=false;

	public AudioClip soundSelect;
	public AudioClip soundAction;
	public AudioClip soundTimerOver;
	public AudioClip soundTimer;
	public AudioClip soundButton;
	public AudioClip soundStandartStart;

	[HideInInspector]
	public ClassSound soundSelectPlay;
	[HideInInspector]
	public ClassSound soundActionPlay;
	[HideInInspector]
	public ClassSound soundTimerOverPlay;
	[HideInInspector]
	public ClassSound soundTimerPlay;
	[HideInInspector]
	public ClassSound soundButtonPlay;

	public float volumeSelect=1;
	public float volumeAction=1;
	public float volumeTimerOver=1;
	public float volumeTimer=1;
	public float volumeButton=1;
	public float volumeStandartStart=1;

	public bool isLoopSoundAction=false;
	public bool isLoopSoundSelect=false;

	private float startScale;

	public GameObject picObvodka;

	public Vector2 tempPos;

	/// <summary>
	/// Flash state used by Update: the icon's alpha toggles between 1 and alphaMinFlash, and the
	/// flash ends after 8 toggles.
	/// </summary>
	private bool isStartFlash=false;

	private int pauseFlash=0;
	private int countFlash=0;

	private float alphaMinFlash=0.2f;

	private float curAlphaFlash=1;

	/// <summary>
	/// Cleared by setClose after a started disaster is stopped; setMouseDownReal then ignores
	/// presses on this icon.
	/// </summary>
	private bool isOpen=true;

	/// <summary>
	/// The five sound players wrap their clips on this object; destroy removes them.
	/// </summary>
	public override void Start () {
		base.Start();

		soundSelectPlay=ClassSound.InitByAudioClip(soundSelect,gameObject);

		soundActionPlay=ClassSound.InitByAudioClip(soundAction,gameObject);
		soundTimerOverPlay=ClassSound.InitByAudioClip(soundTimerOver,gameObject);
		soundTimerPlay=ClassSound.InitByAudioClip(soundTimer,gameObject);
		soundButtonPlay=ClassSound.InitByAudioClip(soundButton,gameObject);

		ArrIconDisasterObjClass.Add(this);

		NotificationCenter.getI.addCallback(ClassLevelController.EVENT_MOUSE_DOWN,new NotificationCenter.callback(mouseDown));
		NotificationCenter.getI.addCallback(ClassLevelController.EVENT_MOUSE_UP,new NotificationCenter.callback(mouseUp));

		// The outline stays hidden until the icon is selected or started.
		picObvodka.SetActive(false);

		if(textTimerW!=null){
			textTimerW.enabled=false;
			textTimerB.enabled=false;
			isWithTimer=true;
		}



		// Base scale restored by setDeactivate after setActivate enlarges the icon to 1.1 times
		// this value.
		startScale=transform.localScale.x;

	}

	/// <summary>
	/// Example: with LayerOrder at 2 the outline gets order 4 and the icon 5, so the icon is drawn
	/// over its own outline.
	/// </summary>
	private void showObvodkaRed(){
		LayerOrder=LayerOrder+2;
		picObvodka.SetActive(true);
		picObvodka.transform.localScale=new Vector3(scaleForObvodka,scaleForObvodka,scaleForObvodka);
		picObvodka.GetComponent<SpriteRenderer>().color=Color.red;
		picObvodka.GetComponent<SpriteRenderer>().sortingOrder=LayerOrder;
		render.sortingOrder=LayerOrder+1;
	}

	private void showObvodkaYellow(){
		LayerOrder=LayerOrder+2;
		picObvodka.SetActive(true);
		picObvodka.transform.localScale=new Vector3(scaleForObvodka,scaleForObvodka,scaleForObvodka);
		picObvodka.GetComponent<SpriteRenderer>().color=Color.yellow;
		picObvodka.GetComponent<SpriteRenderer>().sortingOrder=LayerOrder;
		render.sortingOrder=LayerOrder+1;
	}


	/// <summary>
	/// Resets the counters and restores full alpha on both the icon and the outline material.
	/// </summary>
	private void stopFlash(){
		countFlash=0;
		pauseFlash=0;
		isStartFlash=false;
		curAlphaFlash=1;
		Color targetColor=render.material.color;
		targetColor.a=1;
		render.material.color=targetColor;
		picObvodka.GetComponent<SpriteRenderer>().material.color=targetColor;
	}

	/// <summary>
	/// While a flash runs, every third frame alternates alpha between 1 and 0.2; the eighth toggle
	/// calls stopFlash, which makes the alpha fully opaque again.
	/// </summary>
	public override void Update () {
		base.Update();
		if(isStartFlash){
			if(++pauseFlash==3){
				pauseFlash=0;
				if(curAlphaFlash==alphaMinFlash)curAlphaFlash=1;
				else curAlphaFlash=alphaMinFlash;
				Color targetColor=render.material.color;
				targetColor.a=curAlphaFlash;
				render.material.color=targetColor;
				picObvodka.GetComponent<SpriteRenderer>().material.color=targetColor;
				if(++countFlash==8){
					stopFlash();
				}
			}
		}
	}

	/// <summary>
	/// Puts the icon back at sorting order 1 but leaves the static LayerOrder raised.
	/// </summary>
	private void hideObvodka(){
		picObvodka.SetActive(false);
		render.sortingOrder=1;
		stopFlash();
	}

	public virtual void setTimer0(){
		timeWork=0;
	}
	
	/// <summary>
	/// Selection and mouse routing are refused while any registered icon is moving.
	/// </summary>
	private static bool GetIsAnyIconMove(){
		bool result=false;
		foreach(ClassBaseIconDisaster obj in ArrIconDisasterObjClass){
			if(obj.isMove){
				result=true;
				break;
			}
		}
		return result;
	}
	
	/// <summary>
	/// Returns English names so the result does not depend on the display language.
	/// </summary>
	public static ArrayList GetNameStartedDisasters(){
		ArrayList result=new ArrayList();
		foreach(ClassBaseIconDisaster obj in ArrIconDisasterObjClass){
			if(obj.isStarted){
				result.Add(obj.nameDisasterEnglish);
			}
		}
		return result;
	}

	/// <summary>
	/// Does nothing for an icon that has already started or while any icon moves. Otherwise it
	/// enlarges the icon, marks it as the active one, shows "10" on the timer texts, informs the
	/// icon controller and listeners, plays sounds and shows the name slider.
	/// </summary>
	public virtual void setActivate(){
		if(!isStarted){
			if(!GetIsAnyIconMove()){
				isActivate=true;
				transform.localScale=new Vector3(startScale*1.1f,startScale*1.1f,startScale*1.1f);
				showObvodkaYellow();
				ActivatedIcon=this.gameObject;
				lastPos=transform.position;
				if(isWithTimer){
					textTimerW.text="10";
					textTimerW.enabled=true;
					textTimerB.text="10";
					textTimerB.enabled=true;
				}

				ClassIconController.IconController.iconSelected(gameObject);
				NotificationCenter.getI.postNotification(DISASTER_SELECTED,gameObject);

				if((soundSelect!=null)&&(soundSelectPlay!=null)){
					soundSelectPlay.play(volumeSelect,false,isLoopSoundSelect);
				}

				if(soundButtonPlay!=null){
					soundButtonPlay.play(volumeButton,false,false);
				}

				ClassNameDisasterSlider.Instance.show(nameDisaster);

			}
		}
	}

	public override void startMoveTo(Vector3 target, float timeMove,Vector3 startSpeed){
		base.startMoveTo(target,timeMove,startSpeed);
	}

	public override void moveHasStoped(){
		base.moveHasStoped();
	}

	/// <summary>
	/// The parameters shadow the fields of the same names, hence the this. assignments. The timer
	/// texts start at "10" because FixedUpdate shows 10*timeWork/startTimer, which equals 10 while
	/// timeWork still equals startTimer.
	/// </summary>
	public virtual void setStartDisaster(bool isStartTimer=false,int timeWork=10){
		isStarted=true;
		if(isStartTimer){
			this.isStartTimer=true;
			this.timeWork=timeWork;
			startTimer=timeWork;
			textTimerW.text="10";
			textTimerW.enabled=true;
			textTimerB.text="10";
			textTimerB.enabled=true;
		}

		if(soundActionPlay!=null){
			soundActionPlay.play(volumeAction,false,isLoopSoundAction);
		}

		ClassSound.InitByAudioClipAndPlay(soundStandartStart,0.3f,true,false);

		// The red outline marks the running disaster, and the controller is then told to
		// deactivate the other working disasters.
		StartedIcon=this.gameObject;

		showObvodkaRed();


		NotificationCenter.getI.postNotification(DISASTER_START,gameObject);

		ClassIconController.IconController.deactivateAllWorkedDisasters(gameObject);
	}

	/// <summary>
	/// Deactivation waits for the next fixed update and is not applied at once.
	/// </summary>
	public virtual void setDeactivateByStartedOtherDisaster(ClassBaseIconDisaster classObjectStartedDisaster){
		StartCoroutine(waitABit());
	}

	IEnumerator waitABit(){
		yield return new WaitForFixedUpdate();
		setDeactivate();
	}

	/// <summary>
	/// Second click on a selected but unstarted icon: it deselects and informs the controller and
	/// listeners.
	/// </summary>
	private void setUnselectByMouse(){
		setDeactivate();
		if(soundButtonPlay!=null){
			soundButtonPlay.play(volumeButton,false,false);
		}
		ClassIconController.IconController.iconUnselected(gameObject);
		NotificationCenter.getI.postNotification(DISASTER_UNSELECTED,gameObject);
	}

	/// <summary>
	/// Click on a running icon: setDeactivate stops it and closes the icon.
	/// </summary>
	private void setStopByMouse(){
		setDeactivate();
		if(soundButtonPlay!=null){
			soundButtonPlay.play(volumeButton,false,false);
		}
	}

	/// <summary>
	/// Has no effect unless the icon is active. If the disaster is running, stop also fades the
	/// icon and closes it to further clicks.
	/// </summary>
	public virtual void setDeactivate(){
		if(isActivate){

			isActivate=false;
			// Sounds are stopped first, so the timer-over sound below is heard.
			stopSounds();
			ActivatedIcon=null;
			hideObvodka();
			if(nameDisaster==ClassNameDisasterSlider.Instance.textDisaster.text){
				ClassNameDisasterSlider.Instance.hide();
			}
			transform.localScale=new Vector3(startScale,startScale,startScale);
			if(isWithTimer){
				textTimerW.enabled=false;
				textTimerB.enabled=false;
			}

			if(isStarted){
				stop();
				if(isWithTimer){
					soundTimerOverPlay.play(volumeTimerOver,false,false);
				}
			}
		}
	}

	private void stopSounds(){
		if(soundActionPlay!=null){soundActionPlay.setStop();}
		if(soundTimerOverPlay!=null){soundTimerOverPlay.setStop();}
		if(soundTimerPlay!=null){soundTimerPlay.setStop();}	
		if(soundButtonPlay!=null){soundButtonPlay.setStop();}
		if(soundSelectPlay!=null){soundSelectPlay.setStop();}
	}

	/// <summary>
	/// Ends a disaster whether or not the icon is still active; clearing isStarted allows
	/// GetNameStartedDisasters to drop it.
	/// </summary>
	public virtual void setDisasterOver(){

		if(nameDisaster==ClassNameDisasterSlider.Instance.textDisaster.text){
			ClassNameDisasterSlider.Instance.hide();
		}

		hideObvodka();

		ClassIconController.IconController.iconOver(gameObject);
		NotificationCenter.getI.postNotification(DISASTER_OVER,gameObject);

		isStarted=false;

		stopSounds();

	}

	/// <summary>
	/// setClose fades the sprite to alpha 0.5 and blocks later clicks.
	/// </summary>
	public virtual void stop(){
		if(isStartTimer){
			isStartTimer=false;
			textTimerW.enabled=false;
			textTimerB.enabled=false;
		}
		hideObvodka();
		setClose();

	}

	/// <summary>
	/// The countdown halts while isPause is set and no steps are counted.
	/// </summary>
	public virtual void FixedUpdate(){
		if(isStartTimer){

			if(isPause)return;

			// stepTimer starts at 0, so timeWork drops by one on every 18th call.
			if(++stepTimer>17){
				timeWork=timeWork-1;
				// Integer division happens before rounding. Example: startTimer 17 and timeWork 16
				// give 160/17 = 9; timeWork 5 gives 50/17 = 2.
				int value=Mathf.RoundToInt(10*timeWork/startTimer);
				textTimerW.text=value.ToString();
				textTimerB.text=value.ToString();
				
				// Below 4, the tick sound plays once for each new displayed value.
				if(value<4){
					if(value!=oldValueTimer){
						soundTimerPlay.play(volumeTimer,false,false);
					}
				}
				
				stepTimer=0;
				oldValueTimer=value;
				if(timeWork<=0){
					timerOver();
				}
			}
		}
	}

	/// <summary>
	/// The base ends both the selection and the disaster; subclasses may split these steps.
	/// </summary>
	public virtual void timerOver(){
		setDeactivate();
		setDisasterOver();
	}
	
	/// <summary>
	/// Only flags the press when it lands within 0.9 world units; TestMouseNeast decides which icon
	/// acts.
	/// </summary>
	private void mouseDown(object sender){
		if(isMove){
			return;
		}
		
		distMouse=getDistMouse();
		if(distMouse<0.9f){
			isMouseEvent=true;
		}
	}
	
	/// <summary>
	/// Unlike mouseDown, this also clears the flag when the pointer is released farther away.
	/// </summary>
	private void mouseUp(object sender){
		if(isMove){ 
			return;
		}
		
		distMouse=getDistMouse();
		if(distMouse<0.9f){
			isMouseEvent=true;
		}else {
			isMouseEvent=false;
		}

	}
	
	/// <summary>
	/// The press cycles an open icon: inactive leads to select, selected to deselect, and running
	/// to stop. MOUSE_DOWN_HAPPENED is posted even for a closed icon.
	/// </summary>
	private void setMouseDownReal(){
		if(GetIsAnyIconMove()){
			return;
		}
		isMousePress=true;
		
		if(isOpen){
			if(!isActivate){
				setActivate();
			}else {
				if(!isStarted){
					setUnselectByMouse();
				}else {
					setStopByMouse();
				}
			}
			
			IsMouseEventHappened=true;
		}
		
		NotificationCenter.getI.postNotification(MOUSE_DOWN_HAPPENED,gameObject);
	}
	
	private void setMouseUpReal(){
		if(GetIsAnyIconMove()){
			return;
		}
		if(isMousePress){
			isMousePress=false;
		}
		
	}
	
	/// <summary>
	/// Picks the flagged icon with the smallest distMouse and clears each flag it reads. Example:
	/// icons flagged at 0.3 and 0.6 leave only the 0.3 one acting. A mouse-up additionally resets
	/// press state on every icon.
	/// </summary>
	public static void TestMouseNeast(bool isWasDown){
		float distMax=float.MaxValue;
		ClassBaseIconDisaster curEvt=null;
		foreach(ClassBaseIconDisaster obj in ArrIconDisasterObjClass){
			if(obj.isMouseEvent){
				float curDist=obj.distMouse;
				if(curDist<distMax){
					distMax=curDist;
					curEvt=obj;
				}
				obj.isMouseEvent=false;
			}
		}
		
		if(curEvt!=null){
			if(isWasDown){
				curEvt.setMouseDownReal();
			}else {
				curEvt.setMouseUpReal();
			}
		}
		
		if(!isWasDown){
			foreach(ClassBaseIconDisaster obj in ArrIconDisasterObjClass){
				obj.isMouseEvent=false;
				obj.isMousePress=false;
			}
		}
	}
	
	/// <summary>
	/// The camera's z is zeroed so the distance is measured in the icon plane.
	/// </summary>
	private float getDistMouse(){
		Vector3 mPos=Camera.main.ScreenToWorldPoint(Input.mousePosition);
		mPos.z=0;
		return Vector3.Distance(transform.position,mPos);
	}

	/// <summary>
	/// Resets statics that would otherwise carry over between levels.
	/// </summary>
	public static void ClearStatic(){
		LayerOrder=2;
		IsMouseEventHappened=false;
	}

	/// <summary>
	/// This local render shadows the field and changes SpriteRenderer.color, whereas flashing
	/// changes the material color.
	/// </summary>
	public void setClose(){
		SpriteRenderer render=GetComponent<SpriteRenderer>();
		Color targetColor=render.color;
		targetColor.a=0.5f;
		render.color=targetColor;
		isOpen=false;
	}

	/// <summary>
	/// The select, action, timer-over, timer and button sound objects are destroyed before the
	/// callbacks are removed.
	/// </summary>
	public override void  destroy(){
		if(soundSelectPlay!=null)Destroy(soundSelectPlay.gameObject);
		soundSelectPlay=null;
		
		if(soundActionPlay!=null)Destroy(soundActionPlay.gameObject);
		soundActionPlay=null;
		
		if(soundTimerOverPlay!=null)Destroy(soundTimerOverPlay.gameObject);
		soundTimerOverPlay=null;
		
		if(soundTimerPlay!=null)Destroy(soundTimerPlay.gameObject);
		soundTimerPlay=null;
		
		if(soundButtonPlay!=null)Destroy(soundButtonPlay.gameObject);
		soundButtonPlay=null;

		// Freshly built delegates for the same method on this instance compare equal under C#
		// delegate equality to those added in Start.
		NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_DOWN,new NotificationCenter.callback(mouseDown));
		NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_UP,new NotificationCenter.callback(mouseUp));
		ArrIconDisasterObjClass.Remove(this);
		base.destroy();
	}



}
