/*
 * Story scene that starts its music after half a second. On the first mouse press it waits a few
 * physics steps and then creates the finish part, unless the next-story button was pressed.
 * IsFinish is static and reset in OnDestroy, so the press is handled once per scene.
 */
using UnityEngine;
using System.Collections;

public class ClassStory : MonoBehaviour {

	public static bool IsFinish = false;

	void Start()
	{
		Invoke ("waitStart", 0.5f);
	}

	public AudioClip soundMus;

	void Update()
	{
		if (IsFinish == false) {
			if (Input.GetMouseButton (0)) {
				IsFinish = true;
				StartCoroutine (waitABit ());
			}
		}
	}

	int countSteps;

	IEnumerator waitABit()
	{
		// The pre-increment makes the loop yield nine times, with the count going from 1 to 9.
		while (++countSteps < 10) {
			yield return new WaitForFixedUpdate();
		}
		if (!ClassButStoryNext.IsBtnPress) {
			print ("ClassStory 1");
			print ("ClassStory 2");
			ClassBasePartStory.CreateFinish ();
			print ("ClassStory 3");
		}
	}

	void waitStart()
	{
		ClassMusic.PlayMusic (soundMus,  1,  false);
	}

	void OnDestroy()
	{
		IsFinish = false;
	}
}
