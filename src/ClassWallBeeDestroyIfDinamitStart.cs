/*
 * Marks this wall as no longer live once the linked dynamite starts destroying itself. With no
 * dynamite assigned, dinamitObj stays null and the wall is never marked.
 */
using UnityEngine;

public class ClassWallBeeDestroyIfDinamitStart : ClassBaseGameObject {

	public GameObject dinamit;
	private ClassDymanit dinamitObj;

	override public void Start() {
        base.Start();
		if (dinamit != null)
			dinamitObj = dinamit.GetComponent<ClassDymanit>();
    }

	override public void Update() {
		base.Update();
		if (dinamitObj != null && dinamitObj.isDestroyStart)
			isLive = false;
	}
}
