/*
 * Declares an empty class; it imports the Unity engine and scene-management namespaces.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MyApplication
{
}
