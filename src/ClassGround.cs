/*
 * Ground piece that reposts Unity's mouse callbacks on its collider as named notifications, sent
 * with its own gameObject, and breaks apart any ClassDestroyObjects that enters its trigger. While
 * the level controller is paused, each mouse handler returns before posting. generateMouseDown and
 * generateMouseUp raise the same notifications from code, with isGenerateMouse true while they are
 * posted.
 */
using UnityEngine;

public class ClassGround : ClassGroundRazlom {

	public static string MOUSE_DOWN = "MOUSE_DOWN";
	public static string MOUSE_UP = "MOUSE_UP";
	public static string MOUSE_MOVE = "MOUSE_MOVE";
	public static string MOUSE_EXIT = "MOUSE_EXIT";
	public static string MOUSE_ENTER = "MOUSE_ENTER";
	public static string MOUSE_OVER = "MOUSE_OVER";

	public bool isDestroyTriggerOff;
	public float intensity = 0.5f; 

	[HideInInspector] public bool isGenerateMouse;

	public GameObject limitTectonicLeft;
	public GameObject limitTectonicRight;
	public GameObject limitTectonicUp;
	public GameObject limitTectonicDown;
	public bool isOffTectonicMoveDown;
	public bool isIgnorLimitsUp;

	public override void Start () {
		base.Start();
	}

	public override void OnTriggerEnter2D (Collider2D other){
		base.OnTriggerEnter2D (other);
		// The base handler runs first either way; isDestroyTriggerOff only stops the
		// createOskoloks call for a ClassDestroyObjects that enters.
		if (isDestroyTriggerOff)
			return;
		
		ClassDestroyObjects d = other.gameObject.GetComponent<ClassDestroyObjects>();
		if (d != null) d.createOskoloks();
	}

	public static void GenerateMouseDown(Vector2 point) {
	}

	public void generateMouseDown() {
		isGenerateMouse = true;
		OnMouseDown();
	}
	public void generateMouseUp() {
		isGenerateMouse = true;
		OnMouseUp();
	}

	public void OnMouseDown() {
		// Returning here also skips the reset below, so a generated call made during a pause
		// leaves isGenerateMouse true until the next mouse event handled outside a pause.
		if (ClassLevelController.LevelController.isPause) return;

		NotificationCenter.getI.postNotification (MOUSE_DOWN, gameObject);
		isGenerateMouse = false;
	}
	public void OnMouseUp() {
		if (ClassLevelController.LevelController.isPause) return;

		NotificationCenter.getI.postNotification (MOUSE_UP, gameObject);
		isGenerateMouse = false;
	}
	public void OnMouseEnter() {
		if (ClassLevelController.LevelController.isPause) return;

		NotificationCenter.getI.postNotification (MOUSE_ENTER, gameObject);
		isGenerateMouse = false;
	}
	public void OnMouseExit() {
		if (ClassLevelController.LevelController.isPause) return;

		NotificationCenter.getI.postNotification (MOUSE_EXIT, gameObject);
		isGenerateMouse = false;
	}
	public void OnMouseOver() {
		if (ClassLevelController.LevelController.isPause) return;
		NotificationCenter.getI.postNotification (MOUSE_OVER, gameObject);
		isGenerateMouse = false;
	}


}

////////////////////////////////////////////////
/// ClassGroundBase
