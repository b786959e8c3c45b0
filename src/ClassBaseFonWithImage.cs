/*
 * On start, enlarges the object by 9% when the screen is more than twice as wide as it is tall;
 * e.g. 2340x1080 gives 2.17.
 */
using UnityEngine;

public class ClassBaseFonWithImage : MonoBehaviour {

	void Start () {
		float x = Screen.width;
		float y = Screen.height;

		float aspectRatio = x / y;
		if(aspectRatio > 2){
			transform.localScale *= 1.09f;
		}
	}
}
