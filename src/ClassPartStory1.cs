/*
 * Story part that keeps all base behaviour; Start only calls the base.
 */
using UnityEngine;

public class ClassPartStory1 : ClassBasePartStory {

	public override void Start () {
		base.Start ();
	}
}
