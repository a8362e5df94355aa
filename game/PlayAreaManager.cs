using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level's on-screen controls: the fire button, the reload ring, and hiding them all.
/// </summary>
public class PlayAreaManager : MonoBehaviour
{
    public static PlayAreaManager myScript;

    public GameObject JoyStick_Movement, JoyStick_Fire, TouchPad, Btn_Sniper, Btn_Grenade, Btn_FireBottle, Btn_Bazooka, Btn_Reload, SniperScope, Btn_ScreenFire, Btn_PlayerUp;
    public Image ReloadRing;

    /// <summary>
    /// Is_OnFireButton drives the auto-fire and a reload clears it; Is_FireBtnPressd keeps whether
    /// the button is still held, so firing resumes after the reload.
    /// </summary>
    public bool Is_OnFireButton, Is_FireBtnPressd;

    void Awake()
    {
        myScript = this;
    }

    void Update()
    {
        if (Is_OnFireButton && WeaponManger.myScript.Is_ReadyToFire)
        {
            WeaponManger.myScript.Firing();
        }
    }

    public void Controls_Off()
    {
        GameObject[] Controls = { JoyStick_Movement, JoyStick_Fire, TouchPad, Btn_Sniper, Btn_Grenade, Btn_FireBottle, Btn_Bazooka, Btn_Reload, SniperScope, Btn_ScreenFire, Btn_PlayerUp };
        foreach (GameObject Control in Controls)
        {
            Control.gameObject.SetActive(false);
        }
    }

    public void BtnFire_Call()
    {
        Is_OnFireButton = true;
        Is_FireBtnPressd = true;
        TPS_Controls.myScript.PlayerFireCall_In();
    }

    public void BtnFire_CallOut()
    {
        Is_OnFireButton = false;
        Is_FireBtnPressd = false;
        TPS_Controls.myScript.PlayerFireCall_Out();
    }

    /// <summary>
    /// The ring fills from empty over the weapon's BulletDelay.
    /// </summary>
    public void ShowReloadRing()
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", WeaponManger.myScript.BulletDelay, "delay", 0, "easetype", iTween.EaseType.linear, "onupdate", "LoadRing"));
    }

    void LoadRing(float Value)
    {
        ReloadRing.fillAmount = Value;
    }
}
