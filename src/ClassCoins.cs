/*
 * Keeps the player's coin count in memory and loads it from PlayerPrefs on Awake. Every add, set
 * or deduct writes it back and posts CHANGE_COUNT_COINS with this object as sender, so listeners
 * can re-read getCoins.
 */
using UnityEngine;

public class ClassCoins : MonoBehaviour
{
    /// <summary>
    /// PlayerPrefs key for the stored count; a missing key loads as 0.
    /// </summary>
    public static string SAVE_COINS = "SAVE_COINS";


    public static string CHANGE_COUNT_COINS = "CHANGE_COUNT_COINS";


    private static ClassCoins m_instance;


    private int coins;


    public static ClassCoins Instance
    {
        get
        {
            if (m_instance == null)
            {
                    m_instance = new ClassCoins();

                m_instance.Awake();
            }

            return m_instance;
        }
    }


	void Awake ()
    {
        // The component that wakes becomes the shared instance, replacing any earlier one.
        m_instance = this;

        // загрузка монеток
        coins = PlayerPrefs.GetInt( SAVE_COINS, 0 );
    }
    

    public int getCoins()
    {
        return coins;
    }


    public void addCoins( int addValue )
    {
        coins = coins + addValue;

        PlayerPrefs.SetInt( SAVE_COINS, coins );

        NotificationCenter.getI.postNotification( CHANGE_COUNT_COINS, this );      
    }



    public void setCoins(int value)
    {
        coins = value;

        PlayerPrefs.SetInt(SAVE_COINS, coins);

        NotificationCenter.getI.postNotification(CHANGE_COUNT_COINS, this);
    }


    /// <summary>
    /// количество
    /// </summary>
    /// <param name="dedValue"></param>
    public void dedCoins(int dedValue)
    {
        coins = coins - dedValue;

        // Deductions stop at zero: with 5 coins, dedCoins(8) leaves 0 rather than -3.
        if (coins < 0)
        {
            coins = 0;
        }

        PlayerPrefs.SetInt(SAVE_COINS, coins);

        NotificationCenter.getI.postNotification( CHANGE_COUNT_COINS, this );
    }


	// Update is called once per frame
	void Update ()
    {
		
	}
}
