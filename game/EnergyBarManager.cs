/*
 * Regenerates energy over real time and keeps it across sessions in PlayerPrefs. Awake credits one
 * unit for each full TumeForEnergyFill seconds since the timestamp saved at the last quit,
 * carrying the remainder forward. Update then counts toward the next unit, shows a countdown, and
 * tweens the bar when a unit is earned. SetBarValue maps a count to the bar's fill.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class EnergyBarManager : MonoBehaviour
{
    public static EnergyBarManager myScript;

    public int TotalEnergy;
    public Image EnergyBar;
    public float TumeForEnergyFill;
    public Text Text_EnergyShow,Text_MoreIn;

    private DateTime oldDate;
    private DateTime currentDate;
    private TimeSpan Total_Diff_Time;
    long temp;
    int Minutes;
    double Totalmins, Seconds;
    public int HealthBar_Count;
    public int MaxLives, TimePerLives;
    public bool SetPref;

    double PrevSeconds;
    double CurrentTempSeconds;
    bool Is_Start;
    public int TempTime;
    int ShowTime;

    private void Awake()
    {
        myScript = this;
        // First run seeds the timestamp with now and the energy count with 9.
        if (!PlayerPrefs.HasKey(MyGamePrefs.EnergyTime))
        {
            PlayerPrefs.SetString(MyGamePrefs.EnergyTime, DateTime.Now.ToBinary().ToString());
        }
        if (!PlayerPrefs.HasKey(MyGamePrefs.PlayerEnergy))
        {
            PlayerPrefs.SetInt(MyGamePrefs.PlayerEnergy, 9);
        }
        HealthBar_Count = PlayerPrefs.GetInt(MyGamePrefs.PlayerEnergy);

        currentDate = DateTime.Now;

        temp = Convert.ToInt64(PlayerPrefs.GetString(MyGamePrefs.EnergyTime));
        oldDate = DateTime.FromBinary(temp);

        Total_Diff_Time = currentDate.Subtract(oldDate);
        PrevSeconds = Total_Diff_Time.TotalSeconds;

        if (HealthBar_Count < TotalEnergy)
        {
            if (PrevSeconds < TumeForEnergyFill)
            {
                Is_Start = true;
            }
            else
            {
				// Worked case: with TumeForEnergyFill 300 and 750 s elapsed, two units are added
				// and 150 s carries into PrevSeconds for the running timer.
				while (PrevSeconds > TumeForEnergyFill)
				{
					PrevSeconds = PrevSeconds - TumeForEnergyFill;
					HealthBar_Count++;
					PlayerPrefs.SetInt(MyGamePrefs.PlayerEnergy, HealthBar_Count);
					if (PrevSeconds < TumeForEnergyFill)
					{
						Is_Start = true;
					}
				}
            }
        }
        else
        {
            Is_Start = true;
        }

        // Offline credit is not capped inside the loop, so the count is clamped here.
        if (HealthBar_Count >= TotalEnergy)
        {
            HealthBar_Count = TotalEnergy;
        }

        SetBarValue(HealthBar_Count);
    }

    void Start()
    {
    }

    void Update()
    {
        if (Is_Start == false)
            return;
         
        Text_EnergyShow.text = "" + HealthBar_Count + "/" + TotalEnergy;

        // Countdown is TempTime minus whole elapsed seconds, e.g. TempTime 300 and Seconds 75.4
        // show 03 : 45.
        ShowTime = TempTime - (int)Seconds;
        int min = (Mathf.CeilToInt(ShowTime) / 60);
        int sec = (Mathf.CeilToInt(ShowTime) % 60);
        if (HealthBar_Count < TotalEnergy)
        {
            Text_MoreIn.text = "More In : " + min.ToString("00") + " : " + sec.ToString("00");
            Text_MoreIn.alignment = TextAnchor.MiddleLeft;
        }
        else
        {
            Text_MoreIn.text = "Energy Full";
            Text_MoreIn.alignment = TextAnchor.MiddleCenter;
        }
        if (HealthBar_Count < TotalEnergy)
        {
            currentDate = DateTime.Now;
            Total_Diff_Time = currentDate.Subtract(oldDate);

            if (Seconds < TumeForEnergyFill)
            {
                // Elapsed time is the carried offline remainder plus real time since the last
                // baseline; CurrentTempSeconds starts at zero, so the first interval counts from
                // app start.
                Seconds = PrevSeconds + Time.realtimeSinceStartup - CurrentTempSeconds;
            }
            else
            {
                CurrentTempSeconds = Time.realtimeSinceStartup;
                Seconds = 0;
                PrevSeconds = 0;
                // On a full interval the baseline resets, the bar animates from the current count
                // to the next over one second through SetBarValue, and the new count is saved.
                iTween.ValueTo(gameObject, iTween.Hash("from", HealthBar_Count, "to", HealthBar_Count + 1, "time", 1f, "delay", 0, "easetype", iTween.EaseType.linear, "onupdate", "SetBarValue", "oncomplete", "OnTextFadeComplete", "oncompletetarget", gameObject));
                HealthBar_Count++;
                PlayerPrefs.SetInt(MyGamePrefs.PlayerEnergy, HealthBar_Count);
            }
        }
    }

    private void OnApplicationQuit()
    {
        // The quit time is what Awake measures offline progress against.
        PlayerPrefs.SetString(MyGamePrefs.EnergyTime, DateTime.Now.ToBinary().ToString());
    }

    void SetBarValue(int value)
    {
        // Fill is always out of 10 regardless of TotalEnergy, e.g. 7 gives 0.7.
        EnergyBar.fillAmount = (value) / 10.0f;
    }

}
