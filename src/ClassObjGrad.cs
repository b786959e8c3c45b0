/*
 * A lazily created singleton panel that slides in from above the screen and back out. Awake swaps
 * in the device-specific sprite and parks the object just above the top edge. startGoObj slides it
 * down. startHideObj slides it back up and destroys it, which clears the instance so the next
 * access creates a new one.
 */
using UnityEngine;
using System.Collections;

public class ClassObjGrad : MonoBehaviour {
	private static ClassObjGrad m_Instance;
	public static ClassObjGrad Instance {
		get {
			if(m_Instance==null) {
				// When no instance exists yet, accessing Instance creates one from the Resources
				// prefab "objOblGradd". Awake then stores it.
				m_Instance = ((GameObject)Instantiate(Resources.Load ("objOblGradd"))).GetComponent<ClassObjGrad>();
			}
			return m_Instance;
		}
	}
	private float startPosY;
	private float endPosY;
	void Awake() {
		// Set here too, so a copy placed in the scene becomes the instance without going through
		// the getter.
		m_Instance = this;
		SpriteRenderer srend;
		string realName;
		srend = GetComponent<SpriteRenderer>();
		realName = srend.sprite.name;
		realName = ClassGameManager.Instance.getRealNameImageForDevice(realName);
		srend.sprite = Resources.Load<Sprite>("Sprites/"+realName);
		if(ClassGameManager.Instance.isLowDevice) {
			transform.localScale*=1.5f;
		}
		Vector3 worldScreenSize = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, Screen.height, 0.0f));
		float halfHeight = srend.bounds.extents.y;
		// Worked example: top edge y = 5 and half height 2 give start 7.3 and end 3.8. The object
		// starts fully off screen and moves down 3.5 units.
		startPosY = worldScreenSize.y+halfHeight*1.15f;
		endPosY = startPosY-(halfHeight*1.75f);
		transform.position = new Vector2(0f, startPosY);
	}
	public void startGoObj() {
		// Stops any running move first, so a go and a hide never run on the object together.
		iTween.Stop (gameObject);
		Hashtable hash = new Hashtable();
		hash.Add("position", new Vector3(0, endPosY, 0));
		hash.Add("time", 5f);
		hash.Add("looptype", iTween.LoopType.none);
		hash.Add("ignoretimescale", false);
		hash.Add("oncomplete", "stopedGo");
		iTween.MoveTo (gameObject, hash);
	}
	public void startHideObj() {
		iTween.Stop (gameObject);
		Hashtable hash = new Hashtable();
		hash.Add("position", new Vector3(0, startPosY, 0));
		hash.Add("time", 3.5f);
		hash.Add("looptype", iTween.LoopType.none);
		hash.Add("ignoretimescale", false);
		hash.Add("oncomplete", "stopedHide");
		iTween.MoveTo (gameObject, hash);
	}
	private void stopedGo() {
		iTween.Stop (gameObject);
	}
	private void stopedHide() {
		iTween.Stop (gameObject);
		Destroy(gameObject);
	}
	void OnDestroy() {
		if(gameObject) {
			iTween.Stop (gameObject);
		}
		// Clearing the static reference lets Instance build a new panel after this one is gone.
		m_Instance = null;
	}
}
