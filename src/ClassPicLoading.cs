/*
 * Loading screen picture. Awake swaps in the device-specific sprite. Start, after one second,
 * begins a self-repeating loop that plays a random storm animation from arrAnimGroza.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassPicLoading : MonoBehaviour {
	public ClassAnimGrozaInMainMenu[] arrAnimGroza;
	private Vector2 worldScreenSize;
	private int countAnim;

	void Awake () {
		Image fon = GetComponent<CanvasRenderer> ().GetComponent<Image> ();
		string fonName = fon.mainTexture.name;
		fon.sprite = Resources.Load<Sprite>(ClassGameManager.Instance.getRealNameImageForDevice(fonName));
	}
	
	void Start () {
		countAnim = arrAnimGroza.Length;
		worldScreenSize = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0f));
		Invoke ("startAnim", 1f);
	}
	/// <summary>
	/// Reschedules itself every 0.5 to 3.5 s.
	/// </summary>
	void startAnim() {
		// Random.Range over integers excludes the upper bound, giving an index from 0 to Length −
		// 1. This needs at least one entry.
		int numRand = Random.Range(0, countAnim);
		ClassAnimGrozaInMainMenu anims = arrAnimGroza[numRand];
		anims.playAnimate ();
		Invoke ("startAnim", Random.Range(0.5f, 3.5f));
	}
}
