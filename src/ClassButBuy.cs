using UnityEngine;


public class ClassButBuy : MonoBehaviour {


}
