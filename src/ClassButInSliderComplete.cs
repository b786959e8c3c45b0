/*
 * Subclass of ClassBaseObject that adds nothing, so only the inherited hide flags apply.
 */
using UnityEngine.SceneManagement;
using UnityEngine;


public class ClassButInSliderComplete : ClassBaseObject {


}
