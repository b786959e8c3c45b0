/*
 * Writes the current level number into two text labels once at start, so level 7 shows "L-7" in
 * both.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassShowNumLevel : MonoBehaviour {
	public Text textLevel;
	public Text textLevelBlack;

	void Start () {

		string num = ClassLevelController.NumLevel.ToString ();
		textLevel.text = "L-" + num;
		textLevelBlack.text = "L-" + num;
	}

	void Update () {
		
	}
}
