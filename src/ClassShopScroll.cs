/*
 * Runs a horizontally paged shop with three modes (coins, wardrobe, remove ads), each shown on its
 * own panel. Switching modes activates one panel, restyles the tab buttons and restarts
 * firstUpdate, which collects the tagged icons and jumps to the saved icon. Dragging moves the
 * panel with the mouse. On release, the panel snaps so the chosen icon sits at world x 0, and that
 * icon's numIcon is stored in PlayerPrefs under the mode's name. The static IsWasMove and
 * IsLockMove are shared with other shop code to tell drags from taps and to freeze dragging.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class ClassShopScroll : MonoBehaviour {
	/// <summary>
	/// PlayerPrefs key read at Start to choose the opening mode, defaulting to coins.
	/// </summary>
	public static string PREFS_NAME_OPEN="PREFS_NAME_OPEN";
	public static string COINTS="COINTS";
	public static string WARDROBE="WARDROBE";
	public static string REMOVEADS="REMOVEADS";
	public static string WARDROBE_SELECTED_WAS="WARDROBE_SELECTED_WAS";
	public static string NameSliderFrom="Selector";
	private GameObject movePanel;
	public GameObject movePanelCoints;
	public GameObject movePanelWardrobe;
	public GameObject movePanelRemoveAds;
	public Button butCoints;
	public Button butWardRobe;
	public Button butRemoveAds;
	public Button butRestore;
	
	private GameObject currentIcon;
	
	private bool isDown;
	private Vector3 downMousePos;
	private Vector3 startPanelPos;
	private Vector3 targetMovePanelPos;
	private Vector3 lastPanelPos;
	/// <summary>
	/// Icons of the current panel, rebuilt by firstUpdate after every mode switch.
	/// </summary>
	private ArrayList arrSliderBut=new ArrayList();
	private int curNumIcon;
	public string nameOpenMode;
	public static  ClassShopScroll ShopScroll;
	/// <summary>
	/// Set when a drag passes 0.2 units, cleared on press and in stopTween; ClassSliderCoints
	/// ignores icon clicks while it is set.
	/// </summary>
	public static bool IsWasMove;
	public static bool IsLockMove;
	public Text textConnecting;
	public Text debugConsol;

	private bool isWithSound;
	// Use this for initialization
	void Start () {
		debugConsol.gameObject.SetActive(ClassFlags.IsShowDebug);
		if(Purchaser.ObjectPurchaser!=null) {
			Purchaser.ObjectPurchaser.debugText=debugConsol;
		}
		ShopScroll=this;
		// Each click method returns early if its mode is already open, so only the saved mode's
		// setup runs here.
		string name=PlayerPrefs.GetString(PREFS_NAME_OPEN,COINTS);
		isWithSound=false;
		textConnecting.gameObject.SetActive(false);
		if(name==COINTS) {
			clickCoints(false);
		} 
		if(name==WARDROBE) {
			clickWardrobe();
		}
		if(name==REMOVEADS) {
			clickRemoveAds();
		}
		isWithSound=true;
		IsWasMove=false;
		butRemoveAds.gameObject.SetActive(false);
	}


	int countSteps;
	/// <summary>
	/// Shows the panel far off-screen for two physics steps so its icons exist and are placed
	/// before they are collected and measured. countSteps is reset at the end so the next call
	/// waits again.
	/// </summary>
	IEnumerator firstUpdate() {
		movePanel.transform.position=new Vector2(0,1000);
		movePanel.SetActive(true);
		do {
			yield return new WaitForFixedUpdate();
			countSteps++;
		} while(countSteps<2);
		movePanel.transform.position=new Vector2(0,0);
		arrSliderBut.Clear();
	
		// FindGameObjectsWithTag returns only active objects, and the other two panels are
		// deactivated, so the list holds only icons from the panel just shown.
		GameObject[] arrs=GameObject.FindGameObjectsWithTag("sliderButShop");
		foreach (GameObject item in arrs) {
			arrSliderBut.Add(item);
		}
		// If no icon carries the saved number, getIconByNum returns null and moveToTarget does
		// nothing.
		currentIcon=getIconByNum(curNumIcon);

		moveToTarget(currentIcon,false);
		countSteps=0;
		if(nameOpenMode==ClassShopScroll.COINTS) {
			movePanelCoints.GetComponent<ClassSliderCoints>().testConnected();
		}
	}
	

	
	void OnMouseDown(){
		if(IsLockMove) {
			return;
		}
		isDown=true;
		IsWasMove=false;
		// Stops a running snap tween so the drag starts from the panel's current position.
		iTween.Stop(movePanel);
		downMousePos=Camera.main.ScreenToWorldPoint(Input.mousePosition);
		startPanelPos=movePanel.transform.position;

	}

	void OnMouseOver(){
		if(IsLockMove) {
			return;
		}
		if(isDown) {
			Vector3 curPosMouse=Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// The offset is measured from the press point; lastPanelPos keeps the previous frame's
			// position so OnMouseUp can read the last direction.
			float delta=curPosMouse.x-downMousePos.x;
			lastPanelPos=movePanel.transform.position;
			movePanel.transform.position=new Vector3(startPanelPos.x+delta,startPanelPos.y,startPanelPos.z);
		
			if(!IsWasMove&&Mathf.Abs(delta)>0.2) {
				IsWasMove=true;
			}
		}	
	}

	


	void OnMouseUp(){
		isDown=false;
		if(IsLockMove) {
			return;
		}
		// If the user dragged but the nearest icon is still the current one, the target steps one
		// icon in the last frame's direction, e.g. numIcon 3 with a leftward last frame (delta <
		// 0, dir -1) gives 4, clamped to 1..Count.
		GameObject target=getNeastTarget();
		if(IsWasMove&&target==currentIcon) {
			float delta=movePanel.transform.position.x-lastPanelPos.x;
			if(Mathf.Abs(delta)!=0) {
				int dir=1;

				if(delta<0) {
					dir=-1;
				}
				int num=target.GetComponent<ClassIconButSliderShop>().numIcon;
				num=num-dir;
				num=Mathf.Clamp(num,1,arrSliderBut.Count);
				target=getIconByNum(num);
			} 
		}
		moveToTarget(target);

	
	}

	/// <summary>
	/// Linear search that returns the first icon with that number, or null.
	/// </summary>
	GameObject getIconByNum(int numIcon){
		foreach (GameObject item in arrSliderBut) {
			int num=item.GetComponent<ClassIconButSliderShop>().numIcon;
			if(num==numIcon) {
				return item;
			}
		}
		return null;
	
	}

	/// <summary>
	/// Returns the icon whose world x is closest to 0, or null if the list is empty.
	/// </summary>
	GameObject getNeastTarget(){
		float min=float.MaxValue;
		GameObject nearest=null;

		
		foreach (GameObject item in arrSliderBut) {
			
			
			float nearX=Mathf.Abs(item.transform.position.x);
			if(nearX<min) {
				min=nearX;
				nearest=item;
			}
			
			
		}
		return nearest;
	}



	void moveToTarget(GameObject target,bool isWithMove=true) {
		if(target==null) {
			return;
		}
		currentIcon=target;
		Vector3 lCurrentPos=movePanel.transform.position;
		// Shifts the panel by minus the target's world x, which brings a target carried by the
		// panel to x 0.
		targetMovePanelPos=new Vector3(lCurrentPos.x-target.transform.position.x,lCurrentPos.y,lCurrentPos.z);
		if(isWithMove) {
			Hashtable hash=new Hashtable(); 
			hash.Add("position",targetMovePanelPos);
			hash.Add("time",0.8f);
			// The tween lasts 0.8 seconds and names stopTween as its completion callback.
			hash.Add("oncomplete","stopTween");
			iTween.MoveTo (movePanel,hash );
		} else {
			movePanel.transform.position=targetMovePanelPos;
		}
		
		int num=target.GetComponent<ClassIconButSliderShop>().numIcon;
		// Saved under the mode name, which is the same key the click methods read back into
		// curNumIcon.
		PlayerPrefs.SetInt(nameOpenMode,num);
		
	}

	void stopTween() {
		IsWasMove=false;
	}

	public void clickWardrobe(){
		if(nameOpenMode==WARDROBE) {
			return;
		}
		nameOpenMode=WARDROBE;
		// Default icon numbers differ per mode: 2 for wardrobe, 3 for coins, 1 for remove ads.
		curNumIcon=PlayerPrefs.GetInt(WARDROBE,2);
		movePanel=movePanelWardrobe;
		movePanelCoints.SetActive(false);
		movePanelRemoveAds.SetActive(false);
		setDeactivateBut(butCoints);
		setDeactivateBut(butRemoveAds);
		setActivateBut(butWardRobe);
		ClassShopScroll.IsLockMove=false;
		findNeedsIcon();

		textConnecting.gameObject.SetActive(false);
		butRestore.gameObject.SetActive(false);
		// In kids mode the wardrobe tab and its inner image become fully transparent.
		if(ClassFlags.IsKids) {
			Image image=butWardRobe.transform.Find("Image").gameObject.GetComponent<Image>();
			Color color=new Color(1,1,1,0);
			image.color=color;
			butWardRobe.image.color=color;
		}
		PlayerPrefs.SetInt(WARDROBE_SELECTED_WAS,1);


	}
	
	public void clickCoints(bool isFromNotEnothMoney=false){
		if(nameOpenMode==COINTS) {
			return;
		}
		nameOpenMode=COINTS;
		curNumIcon=PlayerPrefs.GetInt(COINTS,3);
		movePanel=movePanelCoints;
		movePanel.SetActive(true);
		movePanelWardrobe.SetActive(false);
		movePanelRemoveAds.SetActive(false);
		setDeactivateBut(butWardRobe);
		setDeactivateBut(butRemoveAds);
		setActivateBut(butCoints);
		findNeedsIcon();
		butRestore.gameObject.SetActive(false);
		
	}

	public void clickRemoveAds(){
		if(nameOpenMode==REMOVEADS) {
			return;
		}
		nameOpenMode=REMOVEADS;
		curNumIcon=PlayerPrefs.GetInt(REMOVEADS,1);
		movePanel=movePanelRemoveAds;
		movePanelWardrobe.SetActive(false);
		movePanelCoints.SetActive(false);
		setDeactivateBut(butWardRobe);
		setDeactivateBut(butCoints);
		setActivateBut(butRemoveAds);
		ClassShopScroll.IsLockMove=false;
		findNeedsIcon();
		textConnecting.gameObject.SetActive(false);
	}

	/// <summary>
	/// An inactive tab is greyed, shown at scale 1 and left clickable; setActivateBut whitens and
	/// enlarges the open tab and disables its Button, so it cannot be clicked again.
	/// </summary>
	void setDeactivateBut(Button but) {
		Image image=but.transform.Find("Image").gameObject.GetComponent<Image>();
		image.color=Color.grey;
		but.image.color=Color.grey;
		but.transform.localScale=new Vector3(1,1,0);
		but.enabled=true;
	}

	void setActivateBut(Button but) {
		Image image=but.transform.Find("Image").gameObject.GetComponent<Image>();
		image.color=Color.white;
		but.image.color=Color.white;
		but.transform.localScale=new Vector3(1.1f,1.1f,0);
		but.enabled=false;
	}

	public void clickMenu(){
		// An empty last level name means the previous scene is loaded by index instead of by name.
		if(ClassFade.NameLastLevel==string.Empty) {
			ClassFade.LoadLevelByInd(ClassFade.NumLastLevel,true);
		} else {
			ClassFade.LoadLevel(ClassFade.NameLastLevel,true);
		}
	}

	public void findNeedsIcon(){
		StartCoroutine(firstUpdate());
	}
	void OnDestroy(){
		nameOpenMode=string.Empty;
		ShopScroll=null;
	}
	
}
