/*
 * Subclass of ClassBaseObject that adds nothing, so only the inherited hide flags apply.
 */
using UnityEngine;


public class ClassButtonAds : ClassBaseObject {
}
