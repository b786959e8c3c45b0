/*
 * Base for UI buttons that plays a click sound, keeps a shared pressed flag and fades its Image in
 * or out frame by frame. Start caches the Image and the Button on the same object when it has a
 * CanvasRenderer. The pointer handlers check Button.interactable before changing IsMouseDown.
 * startAlphaTo0 and startAlphaTo1 run the fade coroutines, which end by setting the exact final
 * alpha and can destroy the object.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ClassBaseButton:
	ClassMyObject,ISelectHandler,IPointerClickHandler,IPointerUpHandler {
	[HideInInspector]
	public Image bImage;
	/// <summary>
	/// These copy the ClassLinks values when the component is created. As public serialized fields,
	/// a value set in the Inspector replaces them.
	/// </summary>
	public string MENU = ClassLinks.MENU;
	public string INTERLEVEL = ClassLinks.INTERLEVEL;
	public string LEVEL = ClassLinks.LEVEL;
	public string SELECTOR = ClassLinks.SELECTOR;
	public string SHOP = ClassLinks.SHOP;
	public string PROMO_SELECTOR = ClassLinks.PROMO_SELECTOR;
	public string PROMO_LEVEL = ClassLinks.PROMO_LEVEL;
	public string PAUSE = ClassLinks.PAUSE;
	public string MENU_SOCIAL = ClassLinks.MENU_SOCIAL;
	public string fromWhere = string.Empty;
	[HideInInspector]
	public Button but;
	/// <summary>
	/// Static, so one flag serves every button: select sets it, and pointer up or click clears it.
	/// </summary>
	public static bool IsMouseDown;

	public override void Start() {
		base.Start();
		if (GetComponent<CanvasRenderer>() != null) {
			bImage=GetComponent<CanvasRenderer>().GetComponent<Image>();
		}

		if (GetComponent<CanvasRenderer>() != null) {
			but=GetComponent<CanvasRenderer>().GetComponent<Button>();
		}

	}

	public  virtual void OnPointerClick (PointerEventData eventData) {
		if (!but.interactable) {
			return;
		}
		IsMouseDown = false;
		playSoundOnClick ();
	}

	public virtual void playSoundOnClick(){

		ClassSound.InitAndPlay ("clickBut", 0.5f, true, false);
	}
	public virtual void TaskOnClick(){

	}


	public  virtual void OnPointerUp (PointerEventData eventData) {
		if (!but.interactable) {
			return;
		}
		IsMouseDown = false;
	}

	public virtual void OnSelect(BaseEventData eventData)
	{
		if (!but.interactable) {
			return;
		}
		IsMouseDown = true;
	}

	public void startAlphaTo0(bool isDestory = true,float step = 0.08f){
		// StartCoroutine cannot run on an inactive object, so an inactive button is neither faded
		// nor destroyed.
		if (gameObject.activeSelf) {
			StartCoroutine (setAlpha0(isDestory, step));
		}
	}

	public IEnumerator setAlpha0(bool isDestory = true,float step=0.08f){
		if (bImage != null) {
			// With step 0.08 the alpha runs 1, 0.92, … 0.04 over about 13 frames and never lands
			// on 0, so endActionAlpha0 sets the final 0.
			for (float alpha = 1f; alpha >= 0; alpha -= step) {
				Color c2 = bImage.color;
				// set the alpha
				c2.a = alpha;
				// back to the renderer
				bImage.color = c2;
				yield return new WaitForEndOfFrame ();
			}
		}

		endActionAlpha0();
		if (isDestory) {
			Destroy (gameObject);
		}
	}

	public virtual void endActionAlpha0(){
		if (bImage != null) {
			Color c1 = bImage.color;
			// set the alpha
			c1.a = 0;
			// back to the renderer
			bImage.color = c1;
		}
		StopCoroutine (setAlpha0 ());
	}

	public void startAlphaTo1(bool isDestory = false,float step = 0.08f){
		if (gameObject.activeSelf) {
			StartCoroutine (setAlpha1(isDestory, step));
		}
	}

	public IEnumerator setAlpha1(bool isDestory = false,float step=0.08f){
		if (bImage != null) {
			// With the default step the alpha rises 0, 0.08, … 0.96, and endActionAlpha1 then sets
			// exactly 1.
			for (float alpha = 0f; alpha <= 1; alpha += step) {
				Color c2 = bImage.color;
				// set the alpha
				c2.a = alpha;
				// back to the renderer
				bImage.color = c2;
				yield return new WaitForEndOfFrame ();
			}
		}
		endActionAlpha1();
		if (isDestory) {
			Destroy (gameObject);
		}
	}

	void OnMouseDown() {
		print("ClassBaseButton OnMouseDown!!!!!!");	
		// A Color built from three components has alpha 1, so this also undoes any fade.
		bImage.color = new Color (0.8f, 0.8f, 0.8f);  
	}  

	public virtual void endActionAlpha1(){
		if (bImage != null) {
			Color c1 = bImage.color;
			// set the alpha
			c1.a = 1;
			// back to the renderer
			bImage.color = c1;
		}
		StopCoroutine (setAlpha0 ());
	}

}
