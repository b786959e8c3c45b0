using UnityEngine;

public class EggInWater: MonoBehaviour {


	// Use this for initialization
	void Start () {}
	// Update is called once per frame
	void Update () { Debug.Log ("EggInWater Update UpY="); }
}
