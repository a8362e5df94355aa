/*
 * Runs a step-by-step control tutorial on level 1: swipe to rotate, then movement joystick, then
 * crouch, then fire. Each Hide method clears its flag and prompt and calls the next Show method,
 * turning on the matching PlayAreaManager controls one group at a time. OffAllControls hides every
 * control first. The Is_ flags tell which step is active. ColliderObj is turned off in Awake,
 * turned on when the tutorial starts, and turned off again after the crouch step.
 */
using UnityEngine;

public class HelpManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other scripts can reach the current instance through HelpManager.myScript.
    /// </summary>
    public static HelpManager myScript;
    public bool Is_HelpNeed;
    public GameObject SwipeToRotateHelpObj;
    public GameObject MoveJoyHelpObj;
    public GameObject CrouchHelpObj;
    public GameObject FireHelpObj;

    public bool Is_SwipeToRotHelp;
    public bool Is_MoveJoyStickHelp;
    public bool Is_CrocuhHelp;
    public bool Is_FireHelp;
    public GameObject ColliderObj;
    private void Awake()
    {
        myScript = this;
        if (ColliderObj != null)
        {
            ColliderObj.gameObject.SetActive(false);
        }
    }
    
    // Use this for initialization
    void Start(){
        // The tutorial runs only when ColliderObj is assigned and level 1 is selected. Otherwise
        // Is_HelpNeed is left false, or stays unchanged when ColliderObj is missing.
        if (ColliderObj != null)
        {
            if (LevelManager.myScript.SelectedLevel == 1)
            {
                Is_HelpNeed = true;
                OffAllControls();
                ShowHelp_SwipeRotate();

            }
            else
            {
                Is_HelpNeed = false;
            }
        }
    }

    /// <summary>
    /// Hides the joysticks, touch pad, weapon buttons, reload button, scope and screen fire button,
    /// so the tutorial can bring them back step by step.
    /// </summary>
    public void OffAllControls()
    {
        PlayAreaManager.myScript.JoyStick_Movement.gameObject.SetActive(false);
        PlayAreaManager.myScript.JoyStick_Fire.gameObject.SetActive(false);
        PlayAreaManager.myScript.TouchPad.gameObject.SetActive(false);
        PlayAreaManager.myScript.Btn_Sniper.gameObject.SetActive(false);
        PlayAreaManager.myScript.Btn_Grenade.gameObject.SetActive(false);
        PlayAreaManager.myScript.Btn_FireBottle.gameObject.SetActive(false);
        PlayAreaManager.myScript.Btn_Bazooka.gameObject.SetActive(false);
        PlayAreaManager.myScript.Btn_Reload.gameObject.SetActive(false);
        PlayAreaManager.myScript.SniperScope.gameObject.SetActive(false);
        PlayAreaManager.myScript.Btn_ScreenFire.gameObject.SetActive(false);
        
    }
    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// Shows only the touch pad. Is_MoveJoyStickHelp is set here already, before the joystick
    /// prompt appears.
    /// </summary>
    public void ShowHelp_SwipeRotate()
    {
        ColliderObj.gameObject.SetActive(true);
        Is_SwipeToRotHelp = true;
        Is_MoveJoyStickHelp = true;
        PlayAreaManager.myScript.TouchPad.gameObject.SetActive(true);
        PlayAreaManager.myScript.JoyStick_Movement.gameObject.SetActive(false);
        PlayAreaManager.myScript.JoyStick_Fire.gameObject.SetActive(false);
        PlayAreaManager.myScript.Btn_Sniper.gameObject.SetActive(false);
        PlayAreaManager.myScript.Btn_Grenade.gameObject.SetActive(false);
        PlayAreaManager.myScript.Btn_FireBottle.gameObject.SetActive(false);
        PlayAreaManager.myScript.Btn_Bazooka.gameObject.SetActive(false);
        PlayAreaManager.myScript.Btn_Reload.gameObject.SetActive(false);
        PlayAreaManager.myScript.SniperScope.gameObject.SetActive(false);
        PlayAreaManager.myScript.Btn_ScreenFire.gameObject.SetActive(false);
        SwipeToRotateHelpObj.gameObject.SetActive( true);
    }

    /// <summary>
    /// Keeps the touch pad active and moves straight on to the joystick step.
    /// </summary>
    public void HideHelp_SwipeRotate()
    {
        Is_SwipeToRotHelp =  false;
        PlayAreaManager.myScript.TouchPad.gameObject.SetActive(true);
        SwipeToRotateHelpObj.gameObject.SetActive(false);
        ShowHelp_MoveJoy();
    }
    public void ShowHelp_MoveJoy()
    {
        PlayAreaManager.myScript.TouchPad.gameObject.SetActive(true);
        PlayAreaManager.myScript.JoyStick_Movement.gameObject.SetActive(true);
        MoveJoyHelpObj.gameObject.SetActive(true);
    }
    
    /// <summary>
    /// Finishing movement starts the crouch prompt.
    /// </summary>
    public void HideHelp_MoveJoy()
    {
        Is_MoveJoyStickHelp = false;
        MoveJoyHelpObj.gameObject.SetActive(false);
        Is_CrocuhHelp =true;
        ShowHelp_Crouch();
    }
    public void ShowHelp_Crouch()
    {
        CrouchHelpObj.gameObject.SetActive(true);
    }
    
    /// <summary>
    /// Turns ColliderObj off as the last step, the fire prompt, begins.
    /// </summary>
    public void HideHelp_Crouch()
    {
        CrouchHelpObj.gameObject.SetActive(false); 
        Is_CrocuhHelp = false;
        Is_FireHelp=true;
        ShowHelp_Fire();
        ColliderObj.gameObject.SetActive(false);
    }
    /// <summary>
    /// Enables only fire, screen fire and reload; sniper, grenade, fire bottle, bazooka and scope
    /// stay hidden in the tutorial.
    /// </summary>
    public void ShowHelp_Fire()
    {
        PlayAreaManager.myScript.JoyStick_Fire.gameObject.SetActive(true);
        PlayAreaManager.myScript.Btn_ScreenFire.gameObject.SetActive(true);
        PlayAreaManager.myScript.Btn_Reload.gameObject.SetActive(true);
        FireHelpObj.gameObject.SetActive(true);
    }

    
    public void HideHelp_Fire()
    {
        Is_FireHelp = false;
        FireHelpObj.gameObject.SetActive(false);
    }

}
