/*
 * Scrolls a level-selector strip vertically by mouse drag, with a fling that decays after release.
 * The strip's y always stays between maxY and the top bound. Start places the strip at the negated
 * y of the current level icon, clamped, after one physics step. Update handles one of three states
 * each frame: dragging, slowing down after release, or idle. The static SelectorScroll points at
 * the live instance from Start until destroy, which also stores the strip's y in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems; // Требуется для взаимодействия с UI.



public class ClassSelectorScroll :ClassBaseGameObject,IPointerDownHandler{
	/// <summary>
	/// PlayerPrefs key under which destroy saves the strip's y.
	/// </summary>
	public static string REMEMBER_POSITION = "REMEMBER_POSITION"; 
	
	private Vector3 startPos;
	private Vector3 lastMousePos;
	private Vector3 startMousePos;
	private Vector3 lastPos;
	private Vector3 oldPos;
	private bool isDrag;
	public bool isMoveWas;
	/// <summary>
	/// Lower bound for the strip's y; clamps use the range [maxY, 0], so maxY is expected to be
	/// zero or negative.
	/// </summary>
	public float maxY;
	private bool isSlowDown;
	private float speed;
	/// <summary>
	/// Per-frame factor on the fling speed; e.g. speed 0.1 becomes 0.094, then about 0.0884, until
	/// it falls to 0.001 or below.
	/// </summary>
	public float koefSpeed=0.94f;
	public static ClassSelectorScroll SelectorScroll;
	private bool isClickOnIconLevel;

	/// <summary>
	/// Waits one physics step before reading the icon position, then negates it and clamps it into
	/// [maxY, 0].
	/// </summary>
	IEnumerator calculateStartPos(){
		yield return new WaitForFixedUpdate();
		float curY=-ClassIconLevel.GetCurrentPositionY();
		curY=Mathf.Clamp(curY,maxY,0);
		transform.position=new Vector3(0,curY,transform.position.z);
	}
	// Use this for initialization
	public override void Start () {
		base.Start();
		startPos=transform.position;
		isMoveWas=false;
		SelectorScroll=this;
		StartCoroutine(calculateStartPos());
	}

	public void OnPointerDown(PointerEventData eventData){
		moveHasStoped();
	}
	public void OnMouseDown(){
	}

	public void goNewPosY(float newPosY){
		// Shifts relative to the current y, e.g. y -2 and newPosY 1 give -3, which is kept unless
		// it falls below maxY.
		float posY=-newPosY+transform.position.y;
		posY=Mathf.Clamp(posY,maxY,0);
		startMoveTo(new Vector3(transform.position.x,posY,transform.position.z),0.3f,new Vector3(0,0,transform.position.z));
	}
	public override void removeFirstIfOutOfScreen(){}
	public void mouseDown(){
	}

	// Update is called once per frame
	public override void Update () {
		base.Update();
		// No dragging or flinging while a button is held or after an icon click.
		if(ClassBaseButton.IsMouseDown) {
			return;
		}
		if(isClickOnIconLevel) {
			return;
		}
		if(Input.GetMouseButton(0)) {
			// Pressing interrupts any running move; the first pressed frame records the press
			// point in world space.
			if(isMove) {
				moveHasStoped();
			}
			if(!isDrag) {
				isDrag=true;
				isSlowDown=false;
				lastMousePos=Camera.main.ScreenToWorldPoint(Input.mousePosition);
				startMousePos=lastMousePos;
					
			} 

			
		} else {
			if(isDrag) {
				isDrag=false;
				isMoveWas=false;
				isSlowDown=true;
				// The release speed is the displacement of the last drag frame, because oldPos is
				// saved just before each drag step.
				speed=transform.position.y-oldPos.y;
			}	
			if(isSlowDown) {
				speed*=koefSpeed;
				float posY=transform.position.y+speed;
				// The fling continues only while the speed is noticeable and the next y is
				// strictly inside the range; otherwise it stops and snaps to whichever bound was
				// crossed.
				if(Mathf.Abs(speed)>0.001f&&posY<0&&posY>maxY) {
					transform.position=new Vector3(0,transform.position.y+speed,startPos.z);
				} else {
					isSlowDown=false;
					if(posY>0) {
						transform.position=new Vector3(0,0,startPos.z);
					}
					if(posY<maxY) {
						transform.position=new Vector3(0,maxY,startPos.z);
					}
				}
			}
		}
		if(isDrag) {
			Vector3 curPos=Camera.main.ScreenToWorldPoint(Input.mousePosition);
			float deltaY=curPos.y-lastMousePos.y;
			float dragDistance=Mathf.Abs(curPos.y-startMousePos.y);
			// While dragging, the strip follows the frame-to-frame mouse delta, capped above by
			// startPos.y and below by maxY.
			float posY=transform.position.y+deltaY;
			if(posY>startPos.y) {
				posY=startPos.y;
			}
			if(posY<=maxY) {
				posY=maxY;
			}

			// Marks the gesture as a drag rather than a tap once the pointer has moved more than
			// 0.3 units from the press point.
			if(dragDistance>0.3f) {
				isMoveWas=true;
			}
			oldPos=transform.position;
			transform.position=new Vector3(0,posY,startPos.z);
			lastPos=transform.position;
			lastMousePos=curPos;
			
		} 
	}

	public void clickOnIconLevel(){
		isClickOnIconLevel=true;
		moveHasStoped();
	}
	private void setRememberPosition(){
		PlayerPrefs.SetFloat(REMEMBER_POSITION,transform.position.y);
	}
	private float getRememberPosition(){
		return PlayerPrefs.GetFloat(REMEMBER_POSITION);
	}
	public override void destroy(){
		// The position is saved before the static reference is cleared.
		setRememberPosition();
		SelectorScroll=null;
		base.destroy();
	}


}
