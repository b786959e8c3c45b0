/*
 * A hailstone spawned by the hail disaster. It is pushed down on start and dies in one of three
 * ways. Leaving the sides or bottom clears isLive. Entering water plays the hide animation. Any
 * collision plays an impact sound, removes physics and runs the frozen animator. timeLive counts
 * fixed steps, so a stone that collides on its first step, or separates within two steps, is
 * simply destroyed.
 */
using UnityEngine;

public class ClassGrad : ClassDynamicObjects {

	public Animator anim;


	private bool isEnterInFire;
	private int timeLive;

	// Use this for initialization
	public override void Start () {
		base.Start ();

		// Turns off the reaction handled by the base class under that flag.
		isReactOnVeter = false;

		body.AddForce (new Vector2 (0f, -0.5f), ForceMode2D.Impulse);
		// The animator stays frozen until impact or water entry.
		anim.speed = 0f;

		ClassSound.InitAndPlay ("gradSvist", 0.5f);
	}

	public override void onFire(ClassFire classObjfire){

		base.onFire (classObjfire);

		// The hiss sound plays only on the first fire contact.
		if (!isEnterInFire) {
			ClassSound.InitAndPlay ("pss", 0.3f);
			isEnterInFire = true;
		}
	
	}

	public override void FixedUpdate(){
		base.FixedUpdate ();

		timeLive++;


	}

	public override void testOutScreen(){

		Vector3 pos = transform.position;

		// No top bound is tested, because stones enter from above the screen.
		if (pos.x > ClassLevelController.LevelController.outScreenX
			|| pos.x < -ClassLevelController.LevelController.outScreenX ||
			transform.position.y < -ClassLevelController.LevelController.outScreenY){
			isLive = false;
		}
	}


	public override void inWaterEnter(){
		base.inWaterEnter ();
		if (!isDestroyStarted) {
			isDestroyStarted = true;
			// High drag makes the stone sink slowly while it hides.
			body.drag = 10f;
			anim.speed = 1f;
			anim.Play ("hideGrad");
		}
	}

	private bool isDestroyStarted;

	void OnCollisionEnter2D(Collision2D coll){
		if (isDestroyStarted) {
			return;
		}
		// A contact on the very first step means the stone spawned overlapping something, so it is
		// removed without any effect.
		if (timeLive == 0) {
			Destroy (gameObject);
			return;
		}
		isDestroyStarted = true;
		ClassSound.InitAndPlay ("grad", Random.Range(0.1f, 0.4f));
	
		Destroy (body);
		// The reference is cleared as well as the component being destroyed.
		body = null;
		Destroy (GetComponent<CircleCollider2D> ());
		anim.speed = 1f;
	}

	void OnCollisionExit2D(Collision2D coll){
		if (timeLive < 2) {
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// Clears isLive and freezes the animator on its current frame.
	/// </summary>
	public void stopAnim(){
		isLive = false;
		anim.speed = 0f;
	}

}
