/*
 * Singleton text banner that shows a disaster name and shifts it right when needed so it clears
 * the icon column. On first access Instance instantiates the nameDisaterInGame prefab, finds the
 * panel's component and calls its Awake. Awake hides and clears the text and records its starting
 * position, which every show call restores first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ClassNameDisasterSlider : MonoBehaviour
{

    public Text textDisaster; //ссылка на панель вывода.

    private static ClassNameDisasterSlider m_instance;
    private Vector3 startPosText1;


    /// <summary>
    /// Creates the banner from Resources on first use, so the prefab must contain Canvas/panel with
    /// this component.
    /// </summary>
    public static ClassNameDisasterSlider Instance
    {
        get
        {
            if (m_instance == null)
            {
                GameObject obj = (GameObject)Instantiate(Resources.Load("nameDisaterInGame"));
                m_instance = obj.transform.Find("Canvas").Find("panel").GetComponent<ClassNameDisasterSlider>();
                m_instance.Awake();
            }
            return m_instance;
        }
    }

    void Awake()
    {
        m_instance = this;
        textDisaster.enabled = false;
        textDisaster.text = string.Empty;
        startPosText1 = textDisaster.GetComponent<RectTransform>().position;
    }

    public void show(string nameDisaster)
    {
        textDisaster.GetComponent<RectTransform>().position = startPosText1;

        textDisaster.enabled = true;
        textDisaster.text = nameDisaster;

        textDisaster.fontSize = 60;

        // newX is the left edge of the text centred at x 0, measured in world units at 100 pixels
        // per unit after the font size is set. A 400-pixel name gives -2; with RightXIcons at -1.5
        // the text moves right by 0.5.
        float newX = 0 - (textDisaster.preferredWidth) / 2 / 100;
        float miniX = ClassIconController.RightXIcons;

        if (newX < miniX)
        {
            float diff = miniX - newX;

            var v3 = startPosText1;
            v3.x = v3.x + diff;
            textDisaster.GetComponent<RectTransform>().position = v3;
        }
    }

    public void hide()
    {
        textDisaster.enabled = false;
        textDisaster.text = string.Empty;
    }
}
