/*
 * Shows the player's coin count in a text field and refreshes it on each CHANGE_COUNT_COINS
 * notification from ClassCoins.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassBuyCoins : MonoBehaviour
{
    public Text countCoins;

    // Use this for initialization
    void Start()
    {
        // In kids mode the panel hides itself and returns before subscribing, so no count is shown
        // or updated.
        if (ClassFlags.IsKids)
        {
            gameObject.SetActive(false);
            return;
        }

        updateCoints();
        NotificationCenter.getI.addCallback(ClassCoins.CHANGE_COUNT_COINS, updateCoints);
    }

    void updateCoints(object sender = null)
    {
        countCoins.text = string.Empty;
        countCoins.text = ClassCoins.Instance.getCoins().ToString();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDestroy()
    {
        NotificationCenter.getI.removeCallback(ClassCoins.CHANGE_COUNT_COINS, updateCoints);
    }
}
