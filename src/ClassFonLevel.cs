/*
 * Keeps a static reference to the active instance, cleared when it is destroyed.
 */
using UnityEngine;

public class ClassFonLevel : MonoBehaviour {
	int pauseBeforSounds;
	int timerBeforSounds;

	public static ClassFonLevel FonLevel;

	// Use this for initialization
	void Start () {
		FonLevel = this;
	
	}

	void OnDestroy(){
		FonLevel = null;
	}
	
	
}
