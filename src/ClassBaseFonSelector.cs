/*
 * Loads a background sprite from Resources/FonsSelector only while the object's vertical extent
 * overlaps the screen, and clears it and unloads unused assets once it leaves. Start caches the
 * screen's world-space top-right corner and resolves the device-specific name; Update then checks
 * the bounds every frame. The isActive flag keeps the load and the unload from repeating on
 * consecutive frames.
 */
using UnityEngine;
using UnityEngine.UI;

//Фон чуть позже подгрузим (появится при уменьшении до определенных масштабой)
public class ClassBaseFonSelector : MonoBehaviour {

	public string nameFon = string.Empty;

	private Vector2 worldScreenSize;
	private Sprite picFon;
	public float heightFon;
	private bool isActive;
	private Image componentImage;

	void Start () {
		// Screen corner is converted once; the bottom edge is later taken as the negative of its
		// y.
		worldScreenSize = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0f));
		componentImage = GetComponent<CanvasRenderer>().GetComponent<Image>();

		nameFon = ClassGameManager.Instance.getRealNameImageForDevice(nameFon);
	}

	void Update () {
		// Half of heightFon, scaled by the camera size factor, plus a 5% margin; e.g. heightFon
		// 10, factor 1 and y 0 give top 5.25 and bottom -5.25.
		float top = transform.position.y + (heightFon / 2f) * ClassSelectorCanvasMenu.KoefChangeSizeCamera * 1.05f;
		float bottom = transform.position.y - (heightFon / 2f) * ClassSelectorCanvasMenu.KoefChangeSizeCamera * 1.05f;

		if((bottom > worldScreenSize.y) || top < -worldScreenSize.y){
			hideAndRemovePic();
		}else{
			loadAndShowPic();
		}
	}

	private void loadAndShowPic(){
		if(!isActive){
			picFon = Resources.Load<Sprite>("FonsSelector/" + nameFon);
			componentImage.sprite = picFon;

			isActive = true;
		}
	}

	private void hideAndRemovePic(){
		if(isActive){
			componentImage.sprite = null;
			Resources.UnloadUnusedAssets();

			isActive = false;
		}
	}
}
