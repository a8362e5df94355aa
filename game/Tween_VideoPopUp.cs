/*
 * Shows the time-up or life-lost popup and pauses the timer while one is shown. A shared
 * `Is_OnlyOnce` flag keeps either popup from opening again until Hide_PopUps resets it.
 */
using UnityEngine;

public class Tween_VideoPopUp : MonoBehaviour
{
    public static Tween_VideoPopUp myScript;

    public GameObject Panel_TimePopUp;
    public GameObject Panel_LifePopUp;

    /// <summary>
    /// True while either popup is open; Start clears it regardless of any inspector value.
    /// </summary>
    public bool Is_OnlyOnce;
    /// <summary>
    /// Nothing in this class sets this flag. When true, Show_TimePopUp ends the player instead of
    /// showing the popup.
    /// </summary>
    public bool Is_PopUpOnlyOnce;

    // Use this for initialization
    void Awake()
    {
        myScript = this;
    }

    void Start()
    {
        Is_OnlyOnce = false;
    }

    #region Method Section
    /// <summary>
    /// With Is_PopUpOnlyOnce set, it calls PlayerDieCallHold and hides both popups. Otherwise it
    /// scales the time popup in and stops the timer, but only if no popup is already open.
    /// </summary>
    public void Show_TimePopUp()
    {
        if (!Is_PopUpOnlyOnce)
        {
            if (!Is_OnlyOnce)
            {
                iTween.ScaleTo(Panel_TimePopUp.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.75, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
                Is_OnlyOnce = true;
                TimerScript.myScript.Is_RunTimer = false;
            }
        }
        else
        {
            PlayerManager.myScript.PlayerDieCallHold();
            Hide_PopUps();
        }
    }

    /// <summary>
    /// Unlike Show_TimePopUp, this ignores Is_PopUpOnlyOnce.
    /// </summary>
    public void Show_LifePopUp()
    {
        if (!Is_OnlyOnce)
        {
            iTween.ScaleTo(Panel_LifePopUp.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.75, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
            Is_OnlyOnce = true;
            TimerScript.myScript.Is_RunTimer = false;
        }
    }

    /// <summary>
    /// Instantly scales both panels to 0 and clears `Is_OnlyOnce`, so either popup can be shown
    /// again.
    /// </summary>
    public void Hide_PopUps()
    {
        iTween.ScaleTo(Panel_TimePopUp.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        iTween.ScaleTo(Panel_LifePopUp.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        Is_OnlyOnce = false;
    }
    #endregion
}
