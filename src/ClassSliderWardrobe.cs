using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Wardrobe panel that registers itself in a static on Start.
/// </summary>
public class ClassSliderWardrobe : MonoBehaviour {
	
	public static ClassSliderWardrobe SliderWardrobe;

	void Start () {
		SliderWardrobe = this;
	}

	public void clickIconWardrobe(ClassIconSliderWardrobe iconConts){
		
		if (!ClassShopScroll.IsWasMove) {

		}

	}

	void Update () {

	}

	/// <summary>
	/// With this spelling Unity never calls it as OnDestroy, so the static keeps the old instance.
	/// </summary>
	void OnDestroy () {
		SliderWardrobe = null;
	}
}
