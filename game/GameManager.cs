/*
 * Runs one level: it registers itself as the static myScript, shows grenade and fire-bottle counts
 * from PlayerPrefs, and tracks accuracy. Pause freezes Time.timeScale and mutes audio; the retry,
 * home and next buttons restore both, then route through the Loading scene after setting
 * LoadingManager.SceneName. A win sets the state, waits the given delay and shows the completion
 * panel. LevelComplete_Stuff then unlocks the next level, pays medals and cash, and updates the
 * level's three-star string.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public static GameManager myScript;

    public GameObject Player;
    public GameObject LevelSet;

    public float[] LevelTime;

    public GameObject PlayArea_Obj, Pause_Obj, LevelFail_Obj, LevelComplete_Obj;

    public int Count_HeadShot;

    public Text Text_Grenade, Text_FireBottle;

    public int Count_Grenade, Count_FireBottle;

    /// <summary>
    /// Current Game State
    /// </summary>
    public GameStates CurrentGameState;

    /// <summary>
    /// Ingame Stuff
    /// </summary>

    public int HeadShotCount;
    public float Accuracy;
    [HideInInspector]
    public int ShootedBulletCount;
    public int TotalKills;

    public Text Text_LCHeadShot, Text_LCAccuracy, Text_TotalKills, Text_LCCash, Text_LCMedals;

    public char[] temp;

    private void Awake()
    {
        myScript = this;
       
        // Cleared on entering a level; only BtnNext_Call sets it back to true before returning to
        // the menu.
        MenuManager.Is_CameFromLC = false;
    }

    void Start()
    {
        // Sound and ad calls are skipped when no such manager instance exists.
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.StopAllSounds();
            SoundsManager.myScript.Sound_PlayBGBS.GetComponent<AudioSource>().Play();
        }
        if (AdsManager.Instance != null)
        {
            print("level addddd Ingame-------------------");
            AdsManager.Instance.SetStatus(ReachedPage.InGame, PlayerPrefs.GetInt(MyGamePrefs.SelectedLevel));
        }
    }

    void Update()
    {
        // Counts are re-read from PlayerPrefs every frame, so changes made elsewhere show at once.
        Count_Grenade = PlayerPrefs.GetInt(MyGamePrefs.TotalGrenades);
        Count_FireBottle = PlayerPrefs.GetInt(MyGamePrefs.TotalFireBottles);

        Text_Grenade.text = "" + Count_Grenade;
        Text_FireBottle.text = "" + Count_FireBottle;

        if (TotalKills != 0)
        {
            // Kills over shots as a percent, e.g. 5 kills from 20 shots gives 25, enough for star
            // 3; while TotalKills is zero the last value stays.
            Accuracy = (TotalKills / (float)ShootedBulletCount) * 100;
        }
        
    }

    public void BtnPause_Call()
    {
        PlayArea_Obj.gameObject.SetActive(false);
        Pause_Obj.gameObject.SetActive(true);
        AudioListener.volume = 0;
        Time.timeScale = 0;
    }

    public void BtnPause_CallOut()
    {
        PlayArea_Obj.gameObject.SetActive(true);
        Pause_Obj.gameObject.SetActive(false);

        // Volume returns to 1 only when the "SoundString" pref is exactly "On".
        if (PlayerPrefs.GetString("SoundString") == "On")
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
        }
        Time.timeScale = 1;
    }

    public void BtnRetry_Call()
    {
        // timeScale survives scene loads, so it is reset here in case the game was paused.
        Time.timeScale = 1;

        if (PlayerPrefs.GetString("SoundString")=="On")
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
        }
        // Retry reloads the current scene by name via the Loading scene.
        LoadingManager.SceneName = Application.loadedLevelName;
        Application.LoadLevel("Loading");
    }

    public void BtnHome_Call()
    {
        Time.timeScale = 1;
        if (PlayerPrefs.GetString("SoundString") == "On")
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
        }
        LoadingManager.SceneName = "Menu";
        Application.LoadLevel("Loading");
    }

    public void BtnNext_Call()
    {
        Time.timeScale = 1;

        if (PlayerPrefs.GetString("SoundString") == "On")
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
        }

        MenuManager.Is_CameFromLC = true;
        LoadingManager.SceneName = "Menu";
        Application.LoadLevel("Loading");
    }

    public void LevelFail_Call()
    {
        CurrentGameState = GameStates.At_LF;

        LevelFail_Obj.gameObject.SetActive(true);
        PlayAreaManager.myScript.Controls_Off();

        print("Game State At LevelFail");
        if (AdsManager.Instance != null)
        {
            print("level addddd LF-------------------");
            AdsManager.Instance.SetStatus(ReachedPage.LevelFail, PlayerPrefs.GetInt(MyGamePrefs.SelectedLevel));
        }
    }

    public void LevelWin_Call(float Delay)
    {
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.StopAllSounds();
        }
        CurrentGameState = GameStates.At_LC;

        // Invoke counts scaled time, so the panel appears after Delay seconds only while timeScale
        // is above zero.
        Invoke("LevelWinCallWithDelay", Delay);
    }

    void LevelWinCallWithDelay()
    {
        LevelComplete_Obj.gameObject.SetActive(true);
        PlayAreaManager.myScript.Controls_Off();

        print("Game State At Level Win");

        LevelComplete_Stuff();
    }

    public void LevelComplete_Stuff()
    {
        // Unlock only moves forward: with SelectedLevel 3 and 3 unlocked it becomes 4; with 5
        // unlocked nothing changes.
        if (LevelManager.myScript.SelectedLevel >= PlayerPrefs.GetInt(MyGamePrefs.UnlockedLevels))
        {
            PlayerPrefs.SetInt(MyGamePrefs.UnlockedLevels, LevelManager.myScript.SelectedLevel + 1);
        }

        // LevelReward is indexed from zero for 1-based levels; x holds medals and y base cash,
        // plus 100 per headshot, e.g. y 500 with 3 headshots pays 800.
        PushMedalPrefs((int)LevelDetailsManager.myScript.LevelReward[LevelManager.myScript.SelectedLevel - 1].x);
        PushCashPrefs((int)(LevelDetailsManager.myScript.LevelReward[LevelManager.myScript.SelectedLevel - 1].y + (HeadShotCount * 100)));

        // Star strings for this scene use StarCount from index SelectedLevel - 1; other scenes use
        // the entries 25 further on.
        if (Application.loadedLevelName == "1_AbandonedCity")
        {
            // Each of the first three characters is '1' when that star is earned; the stored
            // string needs at least three characters or indexing throws.
            temp = PlayerPrefs.GetString(MyGamePrefs.StarCount[LevelManager.myScript.SelectedLevel - 1]).ToCharArray();

            if (temp[0] != '1')
            {
                temp[0] = '1';
                // Star 1 is granted on any completion. Each star's animation is invoked when it is
                // earned, this time or before.
                Tween_LC.myScript.Invoke("OnStar1", 1);
            }
            else if (temp[0] == '1')
            {
                Tween_LC.myScript.Invoke("OnStar1", 1);
            }

            if (temp[1] != '1')
            {
                // Integer division: 6 headshots with 3 kills gives 3 >= 3 and earns the star; 5
                // headshots give 2 and do not.
                if (myScript.HeadShotCount / 2 >= myScript.TotalKills)
                {
                    temp[1] = '1';
                    Tween_LC.myScript.Invoke("OnStar2", 1.5f);
                }
            }
            else if (temp[1] == '1')
            {
                Tween_LC.myScript.Invoke("OnStar2", 1.5f);
            }

            if (temp[2] != '1')
            {
                // Uses the Accuracy last computed in Update.
                if (myScript.Accuracy >= 25)
                {
                    temp[2] = '1';
                    Tween_LC.myScript.Invoke("OnStar3", 2f);
                }
            }
            else if (temp[2] == '1')
            {
                Tween_LC.myScript.Invoke("OnStar3", 2f);
            }
            // Newly earned stars are written back; stars already held stay set.
            PlayerPrefs.SetString(MyGamePrefs.StarCount[LevelManager.myScript.SelectedLevel - 1], new string(temp));

            print("Temp : " + new string(temp));
        }
        else
        {
            // Same three checks as above against the offset entry.
            temp = PlayerPrefs.GetString(MyGamePrefs.StarCount[LevelManager.myScript.SelectedLevel + 25 - 1]).ToCharArray();

            if (temp[0] != '1')
            {
                temp[0] = '1';
                Tween_LC.myScript.Invoke("OnStar1", 1);
            }
            else if (temp[0] == '1')
            {
                Tween_LC.myScript.Invoke("OnStar1", 1);
            }

            if (temp[1] != '1')
            {
                if (myScript.HeadShotCount / 2 >= myScript.TotalKills)
                {
                    temp[1] = '1';
                    Tween_LC.myScript.Invoke("OnStar2", 1.5f);
                }
            }
            else if (temp[1] == '1')
            {
                Tween_LC.myScript.Invoke("OnStar2", 1.5f);
            }

            if (temp[2] != '1')
            {
                if (myScript.Accuracy >= 25)
                {
                    temp[2] = '1';
                    Tween_LC.myScript.Invoke("OnStar3", 2f);
                }
            }
            else if (temp[2] == '1')
            {
                Tween_LC.myScript.Invoke("OnStar3", 2f);
            }
            PlayerPrefs.SetString(MyGamePrefs.StarCount[LevelManager.myScript.SelectedLevel + 25 - 1], new string(temp));
        }
    }

    public void PushCashPrefs(int CashToAdd)
    {
        // Read-modify-write on the stored total; a missing key reads as 0.
        PlayerPrefs.SetInt(MyGamePrefs.TotalCash, PlayerPrefs.GetInt(MyGamePrefs.TotalCash) + CashToAdd);
    }

    public void PushMedalPrefs(int MedalsToAdd)
    {
        PlayerPrefs.SetInt(MyGamePrefs.TotalBadge, PlayerPrefs.GetInt(MyGamePrefs.TotalBadge) + MedalsToAdd);
    }

    /// <summary>
    /// At_InGame is the zero default; the shown code assigns only At_LC and At_LF.
    /// </summary>
    public enum GameStates
    {
        At_InGame, At_Pause, At_LC, At_LF
    }
}
