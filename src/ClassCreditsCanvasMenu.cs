using UnityEngine;

public class ClassCreditsCanvasMenu : MonoBehaviour
{


    // Use this for initialization
    void Start ()
    {
	
	}

    /// <summary>
    /// по нажатию на меню
    /// </summary>
    public void onClickMenu()
    {
        // Returns to the scene named "Menu" through the fade loader.
        ClassFade.LoadLevel("Menu", true);
    }
}
