using UnityEngine;

/// <summary>
/// The ball of the ball-lightning disaster. It appears (BALL_CREATED), waits for the player's
/// press, flies to the pressed point (BALL_START_GO) and blows up there or on the first thing it
/// hits, with kForce and kRadiusBlow (BALL_DESTROYED). The press is taken on its release, so a
/// press on the icon deselects it before the ball can go.
/// </summary>
public class ClassFireBall : ClassBaseGameObject {

	public static string BALL_CREATED = "BALL_CREATED";
	public static string BALL_START_GO = "BALL_START_GO";
	public static string BALL_DESTROYED = "BALL_DESTROYED";

	public float kForce = 1;
	public float kRadiusBlow = 1;
	public float speed = 0.25f;
	public GameObject blow;

	[HideInInspector]
	public bool isDestroyStart;
	[HideInInspector]
	public bool isGo;
	private Vector3 posAim;

	public override void Start () {
		base.Start ();
		NotificationCenter.getI.addCallback (ClassLevelController.EVENT_MOUSE_UP, mouseUp);
		NotificationCenter.getI.postNotification (BALL_CREATED, gameObject);
	}

	private void mouseUp(object sender){
		if (isGo || isDestroyStart || isPause) {
			return;
		}
		NotificationCenter.getI.removeCallback (ClassLevelController.EVENT_MOUSE_UP, mouseUp);
		posAim = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		posAim.z = transform.position.z;
		isGo = true;
		NotificationCenter.getI.postNotification (BALL_START_GO, gameObject);
	}

	void FixedUpdate(){
		if (!isGo || isDestroyStart || isPause) {
			return;
		}
		transform.position = Vector3.MoveTowards (transform.position, posAim, speed);
		if (transform.position == posAim) {
			startBlow ();
		}
	}

	void OnCollisionEnter2D(Collision2D collision){
		if (isGo) {
			startBlow ();
		}
	}

	void OnTriggerEnter2D(Collider2D other){
		if (isGo && other.GetComponent<ClassStaticObjects> () != null) {
			startBlow ();
		}
	}

	public void startBlow(){
		if (isDestroyStart) {
			return;
		}
		isDestroyStart = true;
		if (blow != null) {
			GameObject newBlow = Instantiate (blow, transform.position, Quaternion.identity);
			newBlow.GetComponent<ClassBlow> ().parentObj = gameObject;
			newBlow.GetComponent<ClassBlow> ().kForce = kForce;
			newBlow.GetComponent<ClassBlow> ().kRadius = kRadiusBlow;
		}
		NotificationCenter.getI.postNotification (BALL_DESTROYED, gameObject);
		Destroy (gameObject);
	}

	/// <summary>
	/// Deselecting the icon before the press removes the ball without a blast.
	/// </summary>
	public void cancelFireBall(){
		isDestroyStart = true;
		Destroy (gameObject);
	}

	public override void destroy(){
		NotificationCenter.getI.removeCallback (ClassLevelController.EVENT_MOUSE_UP, mouseUp);
		base.destroy ();
	}
}
