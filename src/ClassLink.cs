using UnityEngine;

/// <summary>
/// A dynamic object that is left out of the max-speed check, so its motion never delays the loss
/// timer.
/// </summary>
public class ClassLink : ClassDynamicObjects {

	// Use this for initialization
	public override void Start () {
        base.Start();

        isCalculateMaxSpeed = false;
	}
}
