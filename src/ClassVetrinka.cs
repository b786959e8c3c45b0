/*
 * Moves a scenery object sideways each frame by its own random speed times
 * ClassIconController.coursVeter. It stops moving while it or the level is paused.
 */
using UnityEngine;

public class ClassVetrinka : ClassBaseGameObject {
	private float speed;
	    
	    
    override public void Start() {
        base.Start();
		speed = Random.Range(0.15f, 0.25f);
    }	
	
	override public void Update() {
		if (isPause)
			return;
		if (ClassLevelController.LevelController.isPause)
			return;
		// Movement is per frame, not scaled by time; for example speed 0.2 with coursVeter 1 moves
		// 0.2 left each frame.
		transform.position = new Vector3(transform.position.x - speed * ClassIconController.coursVeter, transform.position.y, transform.position.z);
		testOutScreen();
		base.Update();

	}

	override public void destroy() {
		base.destroy();
	}
}
