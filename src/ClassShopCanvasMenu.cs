using UnityEngine;

public class ClassShopCanvasMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// Returns to the scene recorded in ClassFade.NameLastLevel.
	/// </summary>
	public void onClickMenu(){
		ClassFade.LoadLevel(ClassFade.NameLastLevel,true);
	}
}
