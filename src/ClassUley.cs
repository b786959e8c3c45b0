/*
 * Hive that, at Start, takes each direct child as a bee, copies otskokBee, k_Forse and
 * isOskConnected onto its ClassBee, and glides toward x 0 at 70% of worldScreenSize.y. It posts
 * COUNT_BEE_0 once, when no children are left. The fly commands stop the glide and pass the order
 * to each bee still alive.
 */
using System.Collections;
using UnityEngine;

public class ClassUley : ClassBaseGameObject {

	private Vector3 velocityUley;
	private Vector3 posEndUley;

	public static string COUNT_BEE_0 = "COUNT_BEE_0";
	private static int ID;
	[HideInInspector]public int idd;

	private ArrayList 		arrBees	= new ArrayList();

	public bool isOskConnected = true;
	public float otskokBee = 45f;
	public float k_Forse = 1f;
	public bool isDestroyed;

	private bool isNoTestCountBee;

	public override void Start() {
		base.Start();

		ID++;
		idd = ID;

		// Every child needs a ClassBee component, or the first assignment throws.
		foreach (Transform t in transform) {
			arrBees.Add(t.gameObject);
			t.gameObject.GetComponent<ClassBee>().otskok = otskokBee;
			t.gameObject.GetComponent<ClassBee>().k_Forse = k_Forse;
			t.gameObject.GetComponent<ClassBee>().isOskConnected = isOskConnected;
		}


		velocityUley = new Vector3(0f, 5f, 0f);
		posEndUley = new Vector3 (0f, worldScreenSize.y * 0.7f, 0f);

		StartCoroutine ("moveFirst");
	}

	public override void removeFirstIfOutOfScreen () {}	

	IEnumerator moveFirst () {
		while (velocityUley.magnitude > 0) {
			transform.position = Vector3.SmoothDamp (transform.position, posEndUley, ref velocityUley, 0.3f);
			yield return new WaitForSeconds (0.01f);
		}
	}	

	void FixedUpdate() {
		if (!isNoTestCountBee && transform.childCount == 0) {
			isNoTestCountBee = true;
			NotificationCenter.getI.postNotification (COUNT_BEE_0, gameObject);	
		}
	}

	public void startBeesFlyToAim(System.Object target) {
		// The arrival movement stops here, so the hive stays where the bees leave it.
		StopCoroutine ("moveFirst");
		foreach (GameObject g in arrBees) {
			// Bees destroyed since Start stay in the list but compare equal to null through
			// Unity's operator, so they are skipped.
			if (g != null) {
				g.GetComponent<ClassBee> ().startFlyToAim ((GameObject)target);
			}
		}
	}

	public void startBeesFlyToHome() {
		StopCoroutine ("moveFirst");
		foreach (GameObject g in arrBees) {
			if (g != null) {
				g.GetComponent<ClassBee> ().startFlyToHome ();
			}
		}
	}

	public override void destroy () {
		isDestroyed = true;

		StopCoroutine ("moveFirst");
		arrBees = null;

		base.destroy ();
	}
}
