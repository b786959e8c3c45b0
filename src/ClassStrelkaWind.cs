/*
 * At Start, shows or hides the hint object according to isShowHint; hint must be assigned.
 */
using UnityEngine;

public class ClassStrelkaWind : ClassBaseGameObject {

	public static string STRELKA_SELECTED = "STRELKA_SELECTED";

	private int cours;

	public bool isShowHint;
	public GameObject hint;

	public override void Start() {
		base.Start();

		hint.SetActive(isShowHint);
	}
}
