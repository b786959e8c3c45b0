using UnityEngine;

/// <summary>
/// Wardrobe menu; its button returns to the Menu scene through a fade.
/// </summary>
public class ClassWardRobeCanvasMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}


    public void onClickMenu()
    {
        ClassFade.LoadLevel("Menu", true);
    }

}
