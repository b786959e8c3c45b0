/*
 * Plays slime sound sliz_1 or sliz_2 plus a crack sound on start, since Range(1, 3) excludes 3.
 * stopAnimationAndDestroy removes the object.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class ClassEggSliz : MonoBehaviour
{
    void Start()
    {
        int num = Random.Range(1, 3);
        ClassSound.InitAndPlay("sliz_" + num, 0.8f, true, false);
        ClassSound.InitAndPlay("treskEgg", 0.4f, true, false);
    }
    public void stopAnimationAndDestroy()
    {
        DestroyObject(gameObject);
    }
}
