using UnityEngine;

public class ClassFonGame : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void OnMouseDown()
    {
        // Only logs the click; it changes nothing in the game.
        Debug.Log("ClassFonGame OnMouseDown");
    }
}
