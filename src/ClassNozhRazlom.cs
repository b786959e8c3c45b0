/*
 * Adds nothing to the base object; its Start only calls the base Start.
 */
using UnityEngine;

public class ClassNozhRazlom : ClassBaseGameObject {

	void Start () {
		base.Start();
	}


}
