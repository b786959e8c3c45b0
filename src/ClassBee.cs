/*
 * Steers a 2D physics body toward a moving target or toward a point above the screen, destroying
 * itself once it passes the top edge. Update keeps the sprite rotated toward target, and
 * FixedUpdate pushes the body there with a small clamped impulse. Collisions push it back from the
 * contact point, at most once every three physics steps while flying. Entering a "water" trigger
 * stops flight, switches on gravity and starts a fade after 150 frames. Fire darkens it and then
 * calls createOskoloks with weaker fire values.
 */
using UnityEngine;

public class ClassBee : ClassDestroyObjects {

	public GameObject curAim;
	Vector3 posHome;

	bool isStartFly;

	int timeInWater;

	Vector3 target;

	int pauseContrImp;

	float angry = 0.9f;
	public float otskok = 45;

	public float k_Forse = 1;

	float dragFlyToAim=6;

	public bool isOskConnected = true;

	bool isInFire;

	public override void Start () {
		base.Start ();
		// Placed at half a screen height above the top edge, so testBeeInHome destroys the bee
		// before it arrives.
		posHome = new Vector3(0, worldScreenSize.y*1.5f);

		createOwnPhysicParam (100, 100);
		isTestOutScreen = false;
		timeInFire2 = 1;
		timeDestroyFromFire = 0;
	}

	/// <summary>
	/// Left empty so the base implementation does nothing for bees.
	/// </summary>
	public override void removeFirstIfOutOfScreen() {
	}

	public void startFlyToAim(GameObject objectAim){
		if (isInWater)
			return;
		curAim = objectAim;
		// The higher drag damps the body while it chases the aim.
		body.drag = dragFlyToAim;
		isStartFly = true;
	}

	public void startFlyToHome(){
		if (isInWater)
			return;
		curAim = null;
		target = posHome;
		isStartFly = true;
		// Invoke finds the method by its name, so renaming startBeeAlphaTo0 stops the fade
		// silently.
		Invoke ("startBeeAlphaTo0", 2);
	}

	void startBeeAlphaTo0(){
		startAlphaTo0 (true, 0.05f);
	}

	public override void Update () {
		if (isPause)
			return;
		
		base.Update ();

		if (isInWater) {
			timeInWater++;
			// Equality makes the fade start once; the return skips the rotation on that frame
			// only.
			if (timeInWater == 150) {
				startAlphaTo0 (true, 0.03f);
				return;
			}
		}

		Vector3 dir = (target - transform.position).normalized;
		// Adding 90 degrees: a target straight to the right gives 0 + 90 = 90 degrees; one
		// straight above gives 180.
		float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg + 90;
		transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
	}

	public override void FixedUpdate () {
		if (isPause)
			return;
		
		base.FixedUpdate ();

		if (!isStartFly)
			return;

		if (curAim != null) {
			target = curAim.transform.position;
		} else {
			testBeeInHome ();
		}

		// Counts only while flying, so contrImpuls cannot fire again after flight has stopped.
		pauseContrImp++;

		float dist = Vector3.Distance (target, transform.position);

		float hard = angry * body.mass * dist;

		// For mass 1 the product reaches the 0.01 cap at any distance above about 0.011, so the
		// push is nearly constant.
		hard = Mathf.Clamp (hard, 0.005f, 0.01f);

		hard *= k_Forse;

		Vector3 dir = (target - transform.position).normalized;

		body.AddForce (dir * hard, ForceMode2D.Impulse);
	}

	void testBeeInHome(){
		if(transform.position.y>worldScreenSize.y){
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "water") {
			body.gravityScale = 1f;
			isInWater = true;
			isStartFly = false;
			body.angularDrag = 4;
			body.drag = 0;
			transform.GetChild (0).gameObject.GetComponent<ClassBeeWings> ().stop ();
		}
	}

	public override void OnCollisionEnter2D (Collision2D collision) {
		if (isInWater)
			return;		
		contrImpuls (collision);

	}

	public override void OnCollisionStay2D (Collision2D collision)
	{
		if (isInWater)
			return;
		
		contrImpuls (collision);
	}

	/// <summary>
	/// Throttled to once every three flying steps. For mass 1 the push has magnitude 45 × 1 × 0.9 ×
	/// 0.1 = 4.05, directed away from the first contact.
	/// </summary>
	void contrImpuls(Collision2D collision){
		if (pauseContrImp > 2) {
			pauseContrImp = 0;
			if (collision.contacts.Length > 0) {
				ContactPoint2D contact = collision.contacts [0];
				Vector3 point = contact.point;
				Vector3 vect = point - transform.position;
				vect = Vector3.Normalize(vect)*otskok*body.mass*angry*0.1f;

				body.AddForce(-vect, ForceMode2D.Impulse);					
			}
		}		
	}

	public override void startDestroyFromFire(){
		startToBlack (0, 0.2f);
	}

	public override void endActionBlack(){
		// Set before createOskoloks, so the two getters below already return their fire values
		// while it runs.
		isInFire = true;
		createOskoloks ();
	}

	public override Vector2 getImpForOskoloks() {
		if (isInFire) {
			return new Vector2(0, 0);
		}
		return new Vector2(1.6f, 2.1f);
	}

	public override Vector2 getRotationForOskoloks() {
		if (isInFire) {
			return new Vector2(0.01f, 0.02f);			
		}
		return new Vector2(0.1f, 0.3f);
	}

}
