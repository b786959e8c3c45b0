/*
 * A decorative fireball for the main menu. Once it falls below the bottom edge it fades its
 * looping flight sound once, and at seven screen heights below it destroys itself.
 */
using UnityEngine;

public class ClassFlyingFireInMainMenu : ClassBaseObject {

	public SpriteRenderer sr;

	private Vector2 worldScreenSize;

	private ClassSound soundMeteorFly;
	private bool isFadingWas;

	public Rigidbody2D body;

	// Use this for initialization
	public override void Start (){

		base.Start ();

		// Converting the top-right screen corner gives the world half-extents, so
		// -worldScreenSize.y is the bottom edge when the camera is centred.
		worldScreenSize = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, Screen.height, 0));

		soundMeteorFly = ClassSound.InitAndPlay ("meteor", 0.1f, true, false);

	}





	void FixedUpdate(){

		// The flag makes sure the fade is started only once.
		if (!isFadingWas) {
			if (transform.position.y < -worldScreenSize.y * 1f) {
				if (soundMeteorFly != null) {
					soundMeteorFly.fading (true, 0.015f);
				}

				isFadingWas = true;
			} 
		}

		if (transform.position.y < -worldScreenSize.y * 7f) {
			Destroy (gameObject);
		}
	}



}
