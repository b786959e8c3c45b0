using UnityEngine;

/// <summary>
/// The blast a breakable leaves when it blows up. At the middle of its animation it breaks the
/// parent into shards (the parent's OnMiddleAnimation) and sets off the shock wave (ClassBoom)
/// that pushes and breaks what is within radiusBoom times kRadius; at the end it goes.
/// </summary>
public class ClassBlow : MonoBehaviour {

	[HideInInspector]
	public GameObject parentObj;
	[HideInInspector]
	public float kForce = 1;
	[HideInInspector]
	public float kRadius = 1;

	public GameObject prefabBoom;
	public int densityParts = 8;
	public float radiusBoom = 2f;

	private bool isMiddleWas;

	public void OnMiddleAnimation(){
		if (isMiddleWas) {
			return;
		}
		isMiddleWas = true;
		if (parentObj != null) {
			parentObj.SendMessage ("OnMiddleAnimation", SendMessageOptions.DontRequireReceiver);
		}
		if (prefabBoom != null) {
			GameObject newBoom = Instantiate (prefabBoom, transform.position, Quaternion.identity);
			ClassBoom boom = newBoom.GetComponent<ClassBoom> ();
			boom.createParts (densityParts, radiusBoom * kRadius);
			boom.startBoom (parentObj, kForce, transform.position);
		}
	}

	public void stopAnimate(){
		OnMiddleAnimation ();
		Destroy (gameObject);
	}
}
