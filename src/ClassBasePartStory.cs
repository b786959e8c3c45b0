/*
 * Story piece that starts invisible at zero scale. On its first Update it restores its scale,
 * jumps just past the left edge of the screen and, after pauseStart seconds, tweens back to its
 * home position with iTween. Every started instance is kept in the static Arr list, so
 * CreateFinish can snap all of them home, and destroy removes the instance again. Awake saves the
 * real scale before zeroing it; Start records the home position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
public class ClassBasePartStory : ClassBaseGameObject {

	protected Vector3 startScale;
	protected Vector3 homePos;

	[HideInInspector]
	public iTween.EaseType easeType = iTween.EaseType.easeOutExpo;
	public float timeGo = 1.4f;

	private bool isWaitABitWas;
	private bool isTweenStart;
	public float pauseStart = 0.0f;

	public static ArrayList Arr = new ArrayList();

	public override void Start () {
		base.Start();

		homePos = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		Arr.Add(this);
	}

	public virtual void Awake(){
		startScale = transform.localScale;
		transform.localScale = new Vector3(0, 0, 0);
	}


	public virtual Vector3 getPointOutOfScreen(){
		float width = GetComponent<RectTransform>().rect.size.x / 100f;
		// Places the object 1.2 widths beyond the left world edge; the rect width is divided by
		// 100, so width 300 gives 3 units and x = -worldScreenSize.x - 3.6.
		float x =  - worldScreenSize.x - width * 1.2f;
		return new Vector3(x, transform.position.y, transform.position.z);
	}

	public virtual void waitABit(){
		transform.localScale = startScale;
		transform.position = getPointOutOfScreen();

		Invoke ("waitStart", pauseStart);
	}

	private void waitStart(){
		// Skipped once ClassStory.IsFinish is set, which leaves the piece off screen unless
		// createFinish moves it.
		if(!ClassStory.IsFinish)
			startTween();
	}

	public virtual void startTween(){
		// Guard so repeated calls never start a second tween.
		if(isTweenStart){
			return;
		}

		Hashtable hash = new Hashtable();

		hash.Add("position", homePos);
		hash.Add("time", timeGo);

		hash.Add("looptype", iTween.LoopType.none);
		// Ignoring time scale keeps the tween running even when timeScale is 0.
		hash.Add("ignoretimescale", true);

		hash.Add("easetype", easeType);

		// iTween calls stopedInHome on this object when the move ends; subclasses can override it.
		hash.Add("oncomplete", "stopedInHome");

		iTween.MoveTo(this.gameObject, hash);

		isTweenStart = true;
	}

	/// <summary>
	/// Overridden with an empty body, so story pieces skip the base behaviour of this method.
	/// </summary>
	public override void removeFirstIfOutOfScreen(){

	}


	public override void Update () {
		base.Update();
		if(!isWaitABitWas){
			waitABit();
			isWaitABitWas = true;
		}
	}

	public static void CreateFinish(){

		foreach(ClassBasePartStory sC in Arr){
			sC.createFinish();
		}
	}

	public virtual void createFinish(){
		print("ClassBasePartStory createFinish");
		transform.position = homePos;
	}

	//после того как дал команды tween
	public virtual void stopedInHome(){

	}

	public override void destroy(){
		Arr.Remove(this);
		base.destroy();
	}

}
