using UnityEngine;

/// <summary>
/// Starts the menu scene, keeps the selected mission and loads it.
/// </summary>
public class MenuManager : MonoBehaviour
{
    public static MenuManager myScript;

    /// <summary>
    /// Set by GameManager.BtnNext_Call, so the menu comes in as after a level.
    /// </summary>
    public static bool Is_CameFromLC;
    public static int SelectedLevel;

    public int UnlockedLevels;
    public int Selected_Camp = 1;
    public GameInMenuState GameAtPage;

    public enum GameInMenuState
    {
        Menu, Audio, Language, About, Credits, HelpPage, Store
    }

    void Awake()
    {
        myScript = this;
        // The first run saves the defaults the other scripts read.
        if (!PlayerPrefs.HasKey(MyGamePrefs.UnlockedLevels))
        {
            PlayerPrefs.SetInt(MyGamePrefs.UnlockedLevels, 1);
            for (int i = 0; i < MyGamePrefs.StarCount.Length; i++)
            {
                PlayerPrefs.SetString(MyGamePrefs.StarCount[i], "000");
            }
            PlayerPrefs.SetInt(MyGamePrefs.SelectedGun, 1);
            PlayerPrefs.SetString("SoundString", "On");
            PlayerPrefs.SetInt(MyGamePrefs.TotalGrenades, 3);
            PlayerPrefs.SetInt(MyGamePrefs.TotalFireBottles, 3);
        }
        UnlockedLevels = PlayerPrefs.GetInt(MyGamePrefs.UnlockedLevels);
    }

    void Start()
    {
        if (Is_CameFromLC)
        {
            Tween_Menu.myScript.MenuInAfterLC();
        }
        else
        {
            Tween_Menu.myScript.Menu_In();
        }
    }

    /// <summary>
    /// Value is the one-based level; levels up to 25 show in the first campaign's screen, the
    /// rest in the second's.
    /// </summary>
    public void MissionSelction(int Value)
    {
        SelectedLevel = Value;
        PlayerPrefs.SetInt(MyGamePrefs.SelectedLevel, Value);
        PlayerPrefs.SetInt(MyGamePrefs.SelectedGunType, LevelDetailsManager.myScript.LevelType[Value - 1]);

        if (Value <= 25)
        {
            Tween_Camp1.myScript.CheckSelectedMission();
        }
        else
        {
            Tween_Camp2New.myScript.CheckSelectedMission();
        }
    }

    public void BtnPlay_Call()
    {
        LoadingManager.SceneName = "1_AbandonedCity";
        Application.LoadLevel("Loading");
    }
}
