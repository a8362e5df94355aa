using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts the level's time down while Is_RunTimer and the level is in play; at 0 the time pop-up is offered.
/// </summary>
public class TimerScript : MonoBehaviour
{
    public static TimerScript myScript;

    public bool Is_RunTimer;
    public Text Text_Timer;
    public float TimeLeft;

    void Awake()
    {
        myScript = this;
    }

    void Start()
    {
        TimeLeft = GameManager.myScript.LevelTime[LevelManager.myScript.SelectedLevel - 1];
        Is_RunTimer = true;
    }

    void Update()
    {
        if (!Is_RunTimer || GameManager.myScript.CurrentGameState != GameManager.GameStates.At_InGame)
        {
            return;
        }
        TimeLeft = TimeLeft - Time.deltaTime;
        if (TimeLeft <= 0)
        {
            TimeLeft = 0;
            Is_RunTimer = false;
            Tween_VideoPopUp.myScript.Show_TimePopUp();
        }
        int Seconds = Mathf.CeilToInt(TimeLeft);
        Text_Timer.text = (Seconds / 60).ToString("00") + " : " + (Seconds % 60).ToString("00");
    }
}
