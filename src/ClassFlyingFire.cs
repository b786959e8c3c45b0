/*
 * A falling fireball hazard that gradually tints the level background red while it flies, then
 * explodes on its first trigger contact. Start caches the emission modules and starts startFonRed,
 * and the green and blue channels of the background colour (gb) are lowered both per frame in
 * Update and per fixed step in that coroutine. If the fireball drops below 1.5 screen heights it
 * restores the background from the current gb and destroys itself. On contact, makeBlow spawns the
 * blast, removes physics, swaps sounds and runs two fade coroutines; the particle fade ends by
 * clearing isLive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClassFlyingFire : ClassDynamicObjects {

	public GameObject fireBlow;

	private bool isColliderHappen;

	private int counterFonFlash;
	private bool isStartRedFlash;

	public ParticleSystem particleYelow;
	public ParticleSystem particleBlack;

	/// <summary>
	/// Cached so actionHideParticle can write new emission rates each step.
	/// </summary>
	private ParticleSystem.EmissionModule emissionModuleYelow;
	private ParticleSystem.EmissionModule emissionModuleBlack;

	private float curRateYelow;
	private float curRateBlack;

	public SpriteRenderer sr;

	private ClassSound soundMeteorFly;
	private ClassSound soundMeteorBlast;

	private bool isStartBlow;

	private float speed = 0.005f;
	private float gb = 1f;


	// Use this for initialization
	public override void Start () {

		base.Start ();
		soundMeteorFly = ClassSound.Init("meteor", this.gameObject);
		soundMeteorFly.play(1f, false, false);
		// The blast sound is created without a parent object, unlike the flying sound.
		soundMeteorBlast = ClassSound.Init("meteorBlast", null);

		emissionModuleYelow = particleYelow.emission;
		emissionModuleBlack = particleBlack.emission;

		StartCoroutine (startFonRed ());

	}

	/// <summary>
	/// Runs once per fixed step until the collision flag is set, skipping steps while the level is
	/// paused. For example, 100 unpaused steps at speed 0.005 give gb = 0.5, so the colour is (1,
	/// 0.5, 0.5).
	/// </summary>
	IEnumerator startFonRed(){

		while (!isColliderHappen) {
			if (!ClassLevelController.LevelController.isPause) {
				
				gb -= speed;
				ClassPicFon.PicFon.createFonColor (1f, gb, gb);

			}
			yield return new WaitForFixedUpdate ();
		}

		// The flag makes sure the red flash is requested only once.
		if (!isStartRedFlash) {
			ClassPicFon.PicFon.startRedFlash ();
			isStartRedFlash = true;
		}
	}

	// Update is called once per frame
	public override void Update (){

		base.Update ();

		// This decrement is not gated by the pause flag.
		if (!isColliderHappen) {
			
			gb -= speed;
			ClassPicFon.PicFon.createFonColor (1f, gb, gb);

		}

	}

	public override void testOutScreen(){

	}


	public override void FixedUpdate(){

		base.FixedUpdate ();

		// Before the blast, the sprite's x scale changes sign every fixed step, so it mirrors back
		// and forth.
		if (!isStartBlow) {
			render.transform.localScale = new Vector2 (-render.transform.localScale.x, render.transform.localScale.y); 
		}

		// This replaces the base out-of-screen test, which is overridden empty above.
		if (!isColliderHappen) {
			if (transform.position.y < -worldScreenSize.y * 1.5f) {
				actionIfOutOfScreen ();
			}
		}
	}

	public override void actionIfOutOfScreen(){
		base.actionIfOutOfScreen ();
		// Passes the current gb so the background fades back from however red it has become.
		ClassPicFon.PicFon.startStandartColorSmoothlyFromRed (gb);
		Destroy (gameObject);

	}

	void OnTriggerEnter2D(Collider2D other) {
		// The flag limits the blast to the first trigger contact, even if more contacts follow.
		if (!isColliderHappen) {
			isColliderHappen = true;
			makeBlow ();
		}
	}

	private void makeBlow(){
		isStartBlow = true;
		Instantiate (fireBlow, transform.position, Quaternion.identity);

		// Removing the body and collider stops movement and any further contacts during the fade.
		Destroy(body);
		Destroy(GetComponent<CircleCollider2D>());

		soundMeteorFly.setStop ();
		soundMeteorBlast.play (0.9f, false, false);

		StartCoroutine (actionHideParticle ());
		StartCoroutine (actionHideRender ());


	}

	/// <summary>
	/// Writes alpha 1, 0.95, 0.90 and so on once per fixed step. The loop exits as soon as the
	/// decrement reaches zero or below, so that value is never written. The fade takes about 20
	/// steps.
	/// </summary>
	private IEnumerator actionHideRender(){

		float alpha = 1f;

		while (true) {
			Color c = sr.material.color;
			c.a = alpha;

			sr.material.color = c;

			yield return new WaitForFixedUpdate ();   
			alpha -= 0.05f;
			if (alpha <= 0f) {
				break;	
			}
		}

	}

	/// <summary>
	/// Lowers both rates by 2 per fixed step until either one reaches zero or below. With a
	/// starting rate of 30, that happens after 15 steps.
	/// </summary>
	private IEnumerator actionHideParticle(){

		curRateYelow = particleYelow.emission.rate.constant;
		curRateBlack = particleBlack.emission.rate.constant;

		while (true) {
			if (curRateYelow <= 0f || curRateBlack <= 0f) {
				// curRateBlack is reused here as a counter. It counts from 1 to 39, so the
				// coroutine waits 39 fixed steps for the remaining particles before clearing
				// isLive.
				curRateBlack = 0f;
				while ((curRateBlack += 1f) < 40f) {
					yield return new WaitForFixedUpdate ();   
				}
				isLive = false;
				break;
			}
			curRateYelow -= 2f;
			curRateBlack -= 2f;
			emissionModuleYelow.rate = new ParticleSystem.MinMaxCurve(curRateYelow);	
			emissionModuleBlack.rate = new ParticleSystem.MinMaxCurve(curRateBlack);	
			yield return new WaitForFixedUpdate ();   

		}
	}

	public override void destroy(){
		base.destroy ();
	}
}
