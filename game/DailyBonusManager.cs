using UnityEngine;
using System;

/// <summary>
/// Moves the bonus day on once each calendar day, from 1 to 30 and then 1 again, and shows the
/// bonus panel on that first visit of the day.
/// </summary>
public class DailyBonusManager : MonoBehaviour
{
    public static DailyBonusManager myScript;

    public int BonusAt_Day;
    public GameObject DailyBonusObj;

    void Awake()
    {
        myScript = this;
        BonusAt_Day = PlayerPrefs.GetInt("BonusAt_Day");
        string Today = DateTime.Now.ToString("yyyy-MM-dd");
        if (PlayerPrefs.GetString("BonusLastDay") != Today)
        {
            PlayerPrefs.SetString("BonusLastDay", Today);
            BonusAt_Day = BonusAt_Day % 30 + 1;
            PlayerPrefs.SetInt("BonusAt_Day", BonusAt_Day);
            DailyBonusObj.gameObject.SetActive(true);
        }
        else
        {
            DailyBonusObj.gameObject.SetActive(false);
        }
    }
}
