/*
 * Controls the level background Image through the static PicFon. It handles a white flicker, a red
 * flash with a smooth return to white, and a small vertical swing. The swing's start and stop
 * calls are counted so that overlapping requests nest. Every colour change goes through
 * createFonColor, which does nothing while the level is paused, unless told to ignore the pause.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ClassPicFon : MonoBehaviour {

	public GameObject obl;
	
	public static ClassPicFon PicFon;
	
	int countFlash;
	int coursMove = 1;
	
	Image fon;
	
	void Start () {
		PicFon = this;
		createFonColor (1, 1, 1);
	}
	void Awake () {
		fon = GetComponent<CanvasRenderer> ().GetComponent<Image> ();
		string fonName = fon.mainTexture.name;
		// Replaces the sprite with the device-specific one from FonsLevel, looked up by the
		// current texture name.
		fon.sprite = Resources.Load<Sprite>("FonsLevel/"+ClassGameManager.Instance.getRealNameImageForDevice(fonName));
	}
	void FixedUpdate () {
		if(isStartSwing) {
			float addStep = stepPos2*coursSwing2;
			Vector3 pos = transform.position;
			Vector3 newPos = new Vector3(pos.x, pos.y+addStep, 0);
			transform.position = newPos;
			curPic2+=addStep;
			// Offsets flip at ±0.02. With step 0.02, the offset goes 0.02 and reverses, then 0,
			// then −0.02 and reverses, moving one step per FixedUpdate.
			if(Mathf.Abs(curPic2)>=Mathf.Abs (maxPik2)) {
				if(coursSwing2==1) {
					coursSwing2 = -1;
				} else {
					coursSwing2 = 1;
				}
			}
		}
	}
	float maxPik2, curPic2, stepPos2, stepMove2;
	int coursSwing2;
	bool isStartSwing;
	int countSetSwing;
	public void setStartSwing() {
		// Initialises only when not already swinging, so nested starts keep the current phase.
		if(!isStartSwing) {
			maxPik2 = 0.02f;
			curPic2 = 0;
			stepPos2 = 0.02f;
			coursSwing2 = 1;
		}
		isStartSwing = true;
		countSetSwing++;
	}
	public void setStopSwing() {
		countSetSwing--;
		// The swing stops only after every start has a matching stop. Extra stops clamp the count
		// at 0, and the position goes back to the origin.
		if(countSetSwing<=0) {
			countSetSwing = 0;
			isStartSwing = false;
			transform.position = Vector3.zero;
		}
	}
	public static void StartFlash() {
		// Needs a live PicFon, because it calls through the static reference.
		PicFon.startFlash ();
	}
	public void startFlash() {
		countFlash = 0;
		Invoke ("actionFlash",0.01f);
	}
	void actionFlash() {
		// While paused, the chain ends without rescheduling, and the colour stays at its last
		// value.
		if(ClassLevelController.LevelController.isPause) return;
		float col = 1f;
		// Odd ticks set 1.0 and even ticks 1.6, for 19 ticks at random gaps of 0.02 to 0.06 s.
		// Tick 20 restores plain white.
		if((++countFlash)%2==0) {
			col = 1.6f;
		}
		if(countFlash<20) {
			createFonColor (col, col, col);
			Invoke ("actionFlash",Random.Range(0.02f, 0.06f));
		} else {
			createFonColor (1, 1, 1);
		}
	}
	IEnumerator changeFon() {
		while (ClassLevelController.LevelController.isPause) {
			yield return new WaitForFixedUpdate();			
		}
		int lev = ClassLevelController.NumLevel;
		// Levels above 35 load levelFon2; all others load levelFon1.
		int typeLevel = lev>35?2:1;
		fon.sprite = Resources.Load<Sprite>("FonsLevel/levelFon"+typeLevel);
	}
	public void startRedFlash() {
		counterFonFlash = 0;
		actionFonRedFlash ();
	}
	int counterFonFlash;
	void actionFonRedFlash() {
		if(ClassLevelController.LevelController.isPause) return;
		float col = 0.3f;
		// Alternates green and blue between 0.3 and 0.6 every 0.04 s. At tick 20 the value is 0.6,
		// and that hands off to the smooth return.
		if((++counterFonFlash)%2==0) {
			col = 0.6f;
		}
		if(counterFonFlash<20) {
			createFonColor (1, col, col);
			Invoke ("actionFonRedFlash", 0.04f);
		} else {
			startStandartColorSmoothlyFromRed(col);
		}
	}
	public void startStandartColorSmoothlyFromRed(float startRed) {
		StartCoroutine (actionStandartFonColorFromRed (startRed));
	}
	IEnumerator actionStandartFonColorFromRed(float curRed) {
		while (true) {
			if(!ClassLevelController.LevelController.isPause) {
				// Adds 0.01 per unpaused fixed step, so from 0.6 white returns after about 40
				// steps. Paused steps only wait.
				curRed+=0.01f;
				createFonColor (1, curRed, curRed);
			}
			yield return new WaitForFixedUpdate();
			if(curRed>=1) {
				break;
			}
		}
		createFonColor (1, 1, 1);
	}
	public void createFonColor(float r=1f, float g=1f, float b=1f, bool isIgnorPause=false) {
		// The pause check is skipped when LevelController is null, so the tint still applies
		// outside a level.
		if(!isIgnorPause && ClassLevelController.LevelController!=null && ClassLevelController.LevelController.isPause) return;
		Color col = fon.material.color;
		col.r = r;
		col.g = g;
		col.b = b;
		fon.material.color = col;
	}
	void OnDestroy() {
		// Passes isIgnorPause so that white is restored even when destroyed during a pause.
		createFonColor (1, 1, 1, true);
		PicFon = null;
	}
}
