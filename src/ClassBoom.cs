/*
 * Explosion set up in two steps. createParts spawns density randomly rotated and scaled copies of
 * prefabPartGo, adds a trigger circle of the given radius and deactivates the object. startBoom
 * then positions it, plays the sound, resets the level's lose timer and reactivates it. While
 * active, the trigger calls onBlow on each ClassStaticObjects it touches other than parentObj, and
 * the circle is removed on the second physics step. The object destroys itself on the first
 * PartGo_FINISH notification after startBoom.
 */
using UnityEngine;

public class ClassBoom : MonoBehaviour {

	public GameObject parentObj;
	public float kForce = 1;
	public GameObject prefabPartGo;

	private bool isBoomWas;

	private int timeLiveTrigger;
	private CircleCollider2D cC;

	public AudioClip soundBoom;

	public void createTrigger(float radius){

	}

	public void startBoom(GameObject parent, float force, Vector3 pos){
		ClassSound.InitByAudioClipAndPlay(soundBoom, 0.5f);

		parentObj = parent;
		kForce = force;

		transform.position = pos;


		ClassLevelController.LevelController.resetTimeWaitLose();
		isBoomWas = true;

		gameObject.SetActive(true);

		NotificationCenter.getI.addCallback(ClassPartGo.PartGo_FINISH, boomFinish);
	}

	public void createParts(int density, float radius){

		// Pre-decrement loop runs exactly density times, e.g. 3 runs with 2, 1 and 0; zero or a
		// negative value creates nothing.
		while((density = density - 1) >= 0){
			float scale = Random.Range(0.1f, 0.8f);
			float angl = Random.Range(0, 360);

			GameObject partGo = Instantiate(prefabPartGo, transform.position, Quaternion.identity, gameObject.transform);
			partGo.transform.Rotate(Vector3.forward * angl);
			partGo.transform.localScale = new Vector3(scale, scale, scale);
		}

		cC = gameObject.AddComponent<CircleCollider2D>();
		cC.isTrigger = true;
		cC.radius = radius;

		gameObject.SetActive(false);
	}

	void FixedUpdate(){
		// FixedUpdate runs only while the object is active, so the count starts once startBoom
		// activates it and the trigger is destroyed on the second fixed step.
		if((++timeLiveTrigger) == 2){
			DestroyObject(cC);
		}
	}

	private void boomFinish(object e){
		// Ignores finish notifications that arrive before this boom was started.
		if(isBoomWas){
			NotificationCenter.getI.removeCallback(ClassPartGo.PartGo_FINISH, boomFinish);
			DestroyObject(gameObject);
		}
	}

	public void onEnd(){
		DestroyObject(gameObject);
	}

	void OnTriggerEnter2D(Collider2D other){
		inTrigger(other);
	}

	void inTrigger(Collider2D other){
		ClassStaticObjects cSO = other.gameObject.GetComponent<ClassStaticObjects>();
		if(cSO != null && cSO.gameObject != parentObj){
			//Если отцепился от машины, не нужен будет ихний joint
			FixedJoint2D fJ = cSO.GetComponent<FixedJoint2D>();
			if(fJ != null){
				DestroyObject(fJ);
			}

			cSO.onBlow(this.transform.position, kForce);
		}
	}

	void OnDestroy(){
		// Unsubscribing here also covers destruction through onEnd or any other path before a
		// finish notification.
		NotificationCenter.getI.removeCallback(ClassPartGo.PartGo_FINISH, boomFinish);
	}
}
