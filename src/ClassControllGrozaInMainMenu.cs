/*
 * Drives the main menu's background effects with two Invoke loops that each reschedule themselves.
 * One plays a random animation from arrAnimGroza; the other spawns flyFire copies above the top of
 * the screen.
 */
using UnityEngine;

public class ClassControllGrozaInMainMenu : MonoBehaviour
{
    public ClassAnimGrozaInMainMenu[] arrAnimGroza;
    public GameObject flyFire;
    Vector2 worldScreenSize;
    int countAnim;

    void Start()
    {
        countAnim = arrAnimGroza.Length;
        worldScreenSize = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));

        Invoke("startAnim", 1f);
        Invoke("startFire", 1.5f);
    }

    void startAnim()
    {
        // The integer form of Range excludes the maximum, so indices run from 0 to Length - 1.
        int i = Random.Range(0, countAnim);
        ClassAnimGrozaInMainMenu anim = arrAnimGroza[i];
        anim.playAnimate();

        Invoke("startAnim", Random.Range(0.5f, 3.5f));
    }

    void startFire()
    {
        Vector2 pos;
        // With the top-right corner at x = 10, spawn x falls between -13 and 7, at 1.2 times the
        // top edge's y.
        float x = Random.Range(-worldScreenSize.x * 1.3f, worldScreenSize.x * 0.7f);
        pos = new Vector2(x, worldScreenSize.y * 1.2f);

        GameObject newFire = Instantiate(flyFire,transform,true);
        newFire.transform.position = pos;
        newFire.transform.localScale = new Vector3(35.555557f, 55.172413f, 100f);
        Invoke("startFire", Random.Range(0.2f, 3.5f));
    }
}
