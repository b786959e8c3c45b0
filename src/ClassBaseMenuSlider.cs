/*
 * Base for menu panels that move to the screen centre over a dimming backdrop and slide back out
 * before being destroyed. Awake registers the slider in a static list and hides it at zero scale.
 * Start pauses all sounds and begins darkening the panel, and a few Update frames later waitABit
 * pauses the game and tweens the slider to the centre. clickClose reverses this, and stopedInHome
 * resumes the game and destroys mainParent. destroy resumes sounds and removes the slider from the
 * list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClassBaseMenuSlider:ClassBaseGameObject {
	public static List<ClassBaseMenuSlider> ArrBaseMenuSliders=new List<ClassBaseMenuSlider>();
	protected Vector3 centerPos;
	protected Vector3 upPos;
	public GameObject mainParent;
	public GameObject panel;
	CanvasRenderer panelRender;
	bool isMoveUp=false;
	protected bool isMoveToCenter=false;
	bool isChangingAlphaPanelToBlack=false;
	bool isChangingAlphaPanelTo0=false;
	protected Vector3 startScale;
	public int timerStart=6;
	bool isWaitABitWas=false;
	public bool isStopedInCenterWas=false;
	public AudioClip soundSliderStart;
	public AudioClip soundSliderOver;
	ClassSound soundSliderStartPlay;
	ClassSound soundSliderOverPlay;
	int timeWaitStart=0;

	public bool isStartClose=false;


	public override void Start ()
	{
		base.Start ();
		soundSliderStartPlay=ClassSound.InitByAudioClip(soundSliderStart,null);
		soundSliderOverPlay=ClassSound.InitByAudioClip(soundSliderOver,null);
		panelRender=panel.GetComponent<CanvasRenderer> ();
		panelRender.SetAlpha (0f);
		isChangingAlphaPanelToBlack = true;
		ClassSound.SetPauseAll ();
	}

	void Awake(){
		ArrBaseMenuSliders.Add (this);
		startScale = transform.localScale;
		transform.localScale=new Vector3(0,0,0);
	}

	public virtual void waitABit(){

		SetPauseResumeGameToAll(true);
		transform.localScale=startScale;
		centerPos=new Vector3 (0, 0, transform.position.z);

		upPos = transform.position;
		isMoveToCenter = true;
		Hashtable ht = new Hashtable ();
		ht.Add ("position", centerPos);
		ht.Add ("time", 0.7f);
		ht.Add ("looptype", iTween.LoopType.none);
		// The move runs even when the time scale is zero.
		ht.Add("ignoretimescale",true);
		ht.Add ("oncomplete", "stopedInCenter");
		iTween.MoveTo (gameObject, ht);
		soundSliderStartPlay.play(0.5f);

		if (ClassPicFon.PicFon != null) {
			ClassPicFon.PicFon.createFonColor (1, 1, 1, true);
		}

	}

	public override void removeFirstIfOutOfScreen ()
	{

	}

	public override void Update ()
	{
		base.Update ();
		if(!isWaitABitWas ) {
			// The increment comes before the comparison, so with timerStart 6, waitABit runs on
			// the seventh Update.
			if ((++timeWaitStart)>timerStart) {
				waitABit ();
				isWaitABitWas = true;
			}
		}
		if (isChangingAlphaPanelToBlack ) {
			float a = panelRender.GetAlpha ();
			// Starting from 0, the alpha is set to 0.05, 0.10, … up to about 0.90 and stops short
			// of 0.95. stopedInCenter sets 0.95 once the move ends.
			if (( a = a + 0.05f) < 0.95f) {
				panelRender.SetAlpha (a);
			}
			else {
				isChangingAlphaPanelToBlack = false;
			}
		}

		if (isChangingAlphaPanelTo0 ) {
			float a = panelRender.GetAlpha ();
			// Falls by 0.05 per frame from about 0.95, so the panel is destroyed roughly 19 frames
			// after closing starts.
			if ((a = a - 0.05f) > 0f) {
				panelRender.SetAlpha (a);
			}
			else {
				isChangingAlphaPanelTo0 = false;
				Destroy (panel);
			}
		}
	}

	public virtual void clickClose(){
		// Repeated close clicks start only one tween and one fade.
		if (isStartClose) {
			return;
		}
		isStartClose = true;
		isMoveUp=true;
		isChangingAlphaPanelTo0 = true ;

		isMoveToCenter = false;
		Hashtable ht = new Hashtable ();
		ht.Add ("position", upPos);
		ht.Add ("time", 0.7f);
		ht.Add("ignoretimescale",true);
		ht.Add ("oncomplete", "stopedInHome");
		iTween.MoveTo (gameObject, ht);
		soundSliderOverPlay.play(0.25f);

	}

	public virtual void stopedInCenter(){
		isStopedInCenterWas = true;
		transform.position = centerPos;
		panelRender.SetAlpha (0.95f);
	}

	public virtual void stopedInHome(){
		SetPauseResumeGameToAll(false);
		Destroy (mainParent);
	}

	public override void destroy ()
	{
		ClassSound.SetContinueAll ();
		ArrBaseMenuSliders.Remove (this);
		base.destroy ();
	}

}
