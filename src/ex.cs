/*
 * Only holds references set in the editor; Start is empty.
 */
using UnityEngine;

public class ex : MonoBehaviour {
	public Material mat;

	public Texture2D texture;
	public GameObject ground;

	void Start () {
	}
}
