/*
 * Holds a single static flag, IsWasUnityAd, shared by the whole game.
 */
using UnityEngine;

public class ClassUnityAds : MonoBehaviour {

	public static bool IsWasUnityAd;
	
}
