/*
 * Water that rises from below the screen with SmoothDamp and posts WATER_MAX when its rise has
 * almost stopped, then sinks more slowly, stopping and posting WATER_OVER once it is below its
 * start. On each moving tick it updates curUpYWater and resets the level controller's lose wait.
 * The statics point to the live water from Start to OnDestroy, and its triggers call inWaterEnter
 * and inWaterExit on game objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassWaterDisaster : ClassBaseGameObject {

	public static string WATER_OVER = "WATER_OVER";
	public static string WATER_MAX = "WATER_MAX";
	public static ClassWaterDisaster WaterDisaster;

	private Vector2 wantedPos;
	private Vector2 startPos;
	private Vector2 velocityWater;
	private bool isWaterStopped;
	public static bool IsWaterInAction;
	public float curUpYWater = -99;

	private float heightWater;
	private float heightWater2;
	private int cours = 1;

	public Text textDebug;
	private ClassSound soundWater;
	
	public override void Start() {
		base.Start();
		soundWater = ClassSound.InitAndPlay ("water", 1f, false, true);
		velocityWater = new Vector2 (0f, 1f);
		heightWater = GetComponent<BoxCollider2D> ().size.y;
		heightWater2 = render.bounds.size.y;

		startPos = new Vector2 (0f, Screen.height);
		Vector2 screenTop = Camera.main.ScreenToWorldPoint (startPos);
		// The start position is below the bottom of the screen by the size of the water:
		// screenTop.y is the world Y of the screen top, so -screenTop.y is the bottom.
		startPos = new Vector2 (0f, -screenTop.y - heightWater/1.3f);
		// Aiming the centre at −heightWater/2 brings the top, as curUpYWater computes it, toward
		// world y 0.
		wantedPos = new Vector2 (0f, -heightWater/2f);

		transform.position = startPos;
		cours = 1;

		WaterDisaster = this;
		IsWaterInAction = true;
	}

	public void setCoursDown() {
		cours = - 1;
		wantedPos = startPos;
		// Example: a start y of −8 gives a target of −16, but the water stops when it passes −8,
		// so it never reaches the target.
		wantedPos.y *= 2f;
	}

	void FixedUpdate() {
		if (isWaterStopped) return;

		if (cours == 1) {
			transform.position = Vector2.SmoothDamp (transform.position, wantedPos, ref velocityWater, 2f);
			// Assigning a Vector2 sets z to 0, so z is put back to 8 each time.
			transform.position = new Vector3(transform.position.x, transform.position.y, 8);
			if (velocityWater.y <= 0.01f) {
				setCoursDown();
				NotificationCenter.getI.postNotification (WATER_MAX, gameObject);	
			}
		}
		else {
			transform.position = Vector2.SmoothDamp (transform.position, wantedPos, ref velocityWater, 7f);
			transform.position = new Vector3(transform.position.x, transform.position.y, 8);

			if (transform.position.y < startPos.y) {
				// Once the water stops, FixedUpdate returns at once, so curUpYWater and the
				// lose-wait reset stop updating.
				isWaterStopped = true;

				NotificationCenter.getI.postNotification (WATER_OVER, gameObject);	
			}
		}

		curUpYWater = transform.position.y + (heightWater/2);

		ClassLevelController.LevelController.resetTimeWaitLose ();
	}

	void  OnTriggerEnter2D (Collider2D other){
		ClassBaseGameObject g = other.gameObject.GetComponent<ClassBaseGameObject> ();
		if (g != null) g.inWaterEnter ();
	}

	void  OnTriggerExit2D (Collider2D other){
		ClassBaseGameObject g = other.gameObject.GetComponent<ClassBaseGameObject> ();
		if (g != null) g.inWaterExit ();
	}

	void OnDestroy () {
		if (soundWater != null) soundWater.fading (true, 0.05f);
		IsWaterInAction = false;
		WaterDisaster = null;
		curUpYWater = -99;
	}
}
