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

	public void clickIconWardrobe(ClassIconSliderWardrobe iconWardrobe){
		
		if (!ClassShopScroll.IsWasMove) {

		}

	}

	void Update () {

	}

	/// <summary>
	/// Clears the static reference when the slider is destroyed.
	/// </summary>
	void OnDestroy () {
		SliderWardrobe = null;
	}
}
