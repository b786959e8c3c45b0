using UnityEngine;

/// <summary>
/// Exclamation mark on the wardrobe button, hidden once the wardrobe has been opened.
/// </summary>
public class ClassExclamationBtnWardrobe : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt(ClassShopScroll.WARDROBE_SELECTED_WAS) == 1)
        {
            gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
