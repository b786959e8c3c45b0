using UnityEngine;
using UnityEngine.UI;

public class ClassTextBuy : MonoBehaviour {

	public Text textBuy;
	// Use this for initialization
	void Start () {
		// Sets the buy label text on start.
		textBuy.text = "购买";
	}
	
}
