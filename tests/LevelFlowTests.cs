using UnityEngine;
using Xunit;
using static World;

public class LevelFlowTests
{
    /// <summary>
    /// A property, so every use reads GameManager.myScript anew, including after a second Play in
    /// the same test.
    /// </summary>
    static GameManager Game => GameManager.myScript;

    [Fact]
    public void L9_DamagePlaysAHitAndAtZeroThePlayerDiesAndTheLevelFails()
    {
        Play();
        Engine.Frame();
        // Either of the two hit flags may be the one set, so the assert accepts both.
        PlayerManager.myScript.PlayerDamage(30);
        Assert.Equal(70, PlayerManager.myScript.PlayerHealth);
        Assert.True(Anim.GetBool("Is_Hit1") || Anim.GetBool("Is_Hit2"));
        Engine.Run(0.6f);
        Assert.False(Anim.GetBool("Is_Hit1") || Anim.GetBool("Is_Hit2"));
        // 70 − 80 gives −10 and kills the player; the second 80 leaves health at −10, so damage
        // after death is not applied.
        PlayerManager.myScript.PlayerDamage(80);
        PlayerManager.myScript.PlayerDamage(80);
        Assert.Equal(-10, PlayerManager.myScript.PlayerHealth);
        Assert.Equal(TPS_Controls.PlayerStates.Dead, TPS_Controls.myScript.PlayerState);
        Assert.True(Anim.GetBool("Is_Dead"));
        // The fail screen is hidden at the moment of death and shown only after 2.1 s more.
        Assert.False(Game.LevelFail_Obj.activeSelf);
        Engine.Run(2.1f);
        Assert.True(Game.LevelFail_Obj.activeSelf);
        Assert.Equal(GameManager.GameStates.At_LF, Game.CurrentGameState);
    }

    [Fact]
    public void L11_PauseFreezesTheLevelAndResumeRestoresTheSound()
    {
        Play();
        Engine.Run(1);
        string time = TimerScript.myScript.Text_Timer.text;
        Game.LevelWin_Call(0.5f);
        Game.BtnPause_Call();
        // While timeScale is 0, Engine.Run(2) leaves the timer text unchanged, keeps back the win
        // queued 0.5 s ahead and holds the life pop-up at scale 0; one second after
        // BtnPause_CallOut, both appear.
        Assert.Equal((0f, 0f, false, true), (Time.timeScale, AudioListener.volume, Game.PlayArea_Obj.activeSelf, Game.Pause_Obj.activeSelf));
        Tween_VideoPopUp.myScript.Show_LifePopUp();
        Engine.Run(2);
        Assert.Equal(time, TimerScript.myScript.Text_Timer.text);
        Assert.False(Game.LevelComplete_Obj.activeSelf);
        Assert.Equal(0, Scale(Tween_VideoPopUp.myScript.Panel_LifePopUp));
        Game.BtnPause_CallOut();
        Assert.Equal((1f, 1f, true, false), (Time.timeScale, AudioListener.volume, Game.PlayArea_Obj.activeSelf, Game.Pause_Obj.activeSelf));
        Engine.Run(1);
        Assert.True(Game.LevelComplete_Obj.activeSelf);
        Assert.Equal(1, Scale(Tween_VideoPopUp.myScript.Panel_LifePopUp));
    }

    [Fact]
    public void L11_RetryHomeAndNextLeaveThroughLoading()
    {
        Play();
        Game.BtnPause_Call();
        Game.BtnRetry_Call();
        // Retry from pause puts timeScale back to 1 first; the next frame loads "Loading" and the
        // frame after it loads the level scene.
        Assert.Equal(1, Time.timeScale);
        Engine.Frame();
        Assert.Equal("Loading", Application.loadedLevelName);
        Engine.Frame();
        Assert.Equal("1_AbandonedCity", Application.loadedLevelName);
        // Home reaches "Menu" within 0.05 s and leaves MenuManager.Is_CameFromLC false; Next
        // reaches "Menu" within 1.1 s.
        Game.BtnHome_Call();
        Engine.Run(0.05f);
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.False(MenuManager.Is_CameFromLC);
        Play();
        Game.BtnNext_Call();
        Engine.Run(1.1f);
        Assert.Equal("Menu", Application.loadedLevelName);
        // The precision argument 2 compares the two values after rounding them to two decimal
        // places.
        Assert.Equal(308.55f, X(Tween_Menu.myScript.UpPanel), 2);
    }

    [Fact]
    public void L12_TheLastEnemyDownWinsPaysAndCountsUpTheCompleteScreen()
    {
        Play();
        Fire(0.25f);
        // After 1.6 s the state is already At_LC, but the complete screen shows only after 0.5 s
        // more.
        Engine.Run(1.6f);
        Assert.False(Game.LevelComplete_Obj.activeSelf);
        Assert.Equal(GameManager.GameStates.At_LC, Game.CurrentGameState);
        Engine.Run(0.5f);
        Assert.True(Game.LevelComplete_Obj.activeSelf);
        Assert.False(PlayAreaManager.myScript.JoyStick_Movement.activeSelf);
        // Winning the default run, which logs level 2, sets UnlockedLevels to 3 and stores its
        // stars in StarCount[1] as three digits, one per star, here the first and the third.
        Assert.Equal((3, 3, 650), (PlayerPrefs.GetInt(MyGamePrefs.UnlockedLevels), PlayerPrefs.GetInt(MyGamePrefs.TotalBadge), PlayerPrefs.GetInt(MyGamePrefs.TotalCash)));
        Assert.Equal("101", PlayerPrefs.GetString(MyGamePrefs.StarCount[1]));
        Engine.Run(2.1f);
        // Once the count-up has run for 2.1 s, the gold stars match the stored "101".
        Assert.Equal(new[] { true, false, true }, System.Array.ConvertAll(Tween_LC.myScript.StarsGold, g => g.activeSelf));
        Engine.Run(7);
        var lc = Tween_LC.myScript;
        int shots = Game.ShootedBulletCount;
        // The accuracy text is the integer division of 100 by the shot count: 3 shots give "33%",
        // and 1 shot gives "100%".
        Assert.Equal(("1", 100 / shots + "%", "1", "3", "650"), (lc.Text_HS.text, lc.Text_Accu.text, lc.Text_TK.text, lc.Text_TR1.text, lc.Text_TR2.text));
        Assert.Equal((0f, 145f, 1f), (X(lc.Panel_HS), lc.Panel_HS.transform.localPosition.y, Scale(lc.Panel_TR)));
        Assert.Equal(0, X(lc.DownBar));
        Assert.Contains("Ads: LevelComplete at level 2", Engine.Log);
        NoErrors();
    }

    [Fact]
    public void L12_ReplayingAnOlderLevelUnlocksNothingAndEarnedStarsStay()
    {
        Play(2, 5);
        // The stored "011" merges with this run's "101" digit by digit into "111", and
        // UnlockedLevels stays at 5.
        PlayerPrefs.SetString(MyGamePrefs.StarCount[1], "011");
        Fire(0.25f);
        Engine.Run(2.5f);
        Assert.Equal(5, PlayerPrefs.GetInt(MyGamePrefs.UnlockedLevels));
        Assert.Equal("111", PlayerPrefs.GetString(MyGamePrefs.StarCount[1]));
    }

    [Fact]
    public void L12_TheStarsNeedTheHeadshotRuleAndAccuracy25()
    {
        Play();
        // Starting the shot count at 4 costs the third star, giving "100" instead of the "101"
        // that an unaided win gives; adding two headshots earns the middle star as well, giving
        // "110".
        Game.ShootedBulletCount = 4;
        Fire(0.25f);
        Engine.Run(4.6f);
        Assert.Equal("100", PlayerPrefs.GetString(MyGamePrefs.StarCount[1]));
        Assert.Equal(new[] { true, false, false }, System.Array.ConvertAll(Tween_LC.myScript.StarsGold, g => g.activeSelf));
        Play();
        Game.ShootedBulletCount = 4;
        Game.HeadShotCount = 2;
        Fire(0.25f);
        Engine.Run(2.5f);
        Assert.Equal("110", PlayerPrefs.GetString(MyGamePrefs.StarCount[1]));
    }

    [Fact]
    public void L12_ASecondSceneLevelKeepsItsStarsAndRewardsAtLevelPlus25()
    {
        Play(3, scene: "2_DesertBase");
        Fire(0.25f);
        Engine.Run(11);
        // Level 3 would use slot 2, since the level-2 run writes slot 1; this scene writes 25
        // further on, at StarCount[27], and slot 2 keeps "000".
        Assert.Equal("101", PlayerPrefs.GetString(MyGamePrefs.StarCount[27]));
        Assert.Equal("000", PlayerPrefs.GetString(MyGamePrefs.StarCount[2]));
        Assert.Equal("1950", Tween_LC.myScript.Text_TR2.text);
    }

    [Fact]
    public void L13_TheFailPanelShowsTheControlsGoAndItsScreenComesInAfter1s()
    {
        Play();
        Engine.Frame();
        Game.LevelFail_Call();
        // The fail panel shows at once and hides the joystick and the grenade button; the fail
        // sound starts only between 0.9 s and 2.9 s.
        Assert.True(Game.LevelFail_Obj.activeSelf);
        Assert.False(PlayAreaManager.myScript.JoyStick_Movement.activeSelf || PlayAreaManager.myScript.Btn_Grenade.activeSelf);
        Assert.Equal(GameManager.GameStates.At_LF, Game.CurrentGameState);
        Engine.Run(0.9f);
        Assert.False(SoundsManager.myScript.Sound_LF.GetComponent<AudioSource>().isPlaying);
        Engine.Run(2);
        Assert.True(SoundsManager.myScript.Sound_LF.GetComponent<AudioSource>().isPlaying);
        Assert.Equal((1f, 0f, 400f), (Scale(Tween_LF.myScript.Ttl), X(Tween_LF.myScript.DownPanel), Height(Tween_LF.myScript.Mask_LF)));
        Assert.Contains("Ads: LevelFail at level 2", Engine.Log);
        // Holding Vertical at 1 for 0.5 s leaves the character's z unchanged, so movement input is
        // ignored after a fail.
        float z = Character.position.z;
        Input.SetAxis("Vertical", 1);
        Engine.Run(0.5f);
        Assert.Equal(z, Character.position.z);
    }

    [Fact]
    public void L14_TheTimeRunsDownAndAt0ThePopUpShowsOnce()
    {
        Play();
        Engine.Run(1.05f);
        // The text is minutes, a spaced colon and two-digit seconds.
        Assert.Equal("01 : 59", TimerScript.myScript.Text_Timer.text);
        TimerScript.myScript.TimeLeft = 0.5f;
        Engine.Run(1.5f);
        Assert.Equal("00 : 00", TimerScript.myScript.Text_Timer.text);
        // Reaching 0 stops the timer and shows the time pop-up; while it is up, Show_LifePopUp
        // shows nothing until Hide_PopUps closes it.
        Assert.False(TimerScript.myScript.Is_RunTimer);
        Assert.Equal(1, Scale(Tween_VideoPopUp.myScript.Panel_TimePopUp));
        Tween_VideoPopUp.myScript.Show_LifePopUp();
        Engine.Run(1);
        Assert.Equal(0, Scale(Tween_VideoPopUp.myScript.Panel_LifePopUp));
        Tween_VideoPopUp.myScript.Hide_PopUps();
        Assert.Equal(0, Scale(Tween_VideoPopUp.myScript.Panel_TimePopUp));
        Tween_VideoPopUp.myScript.Show_LifePopUp();
        Engine.Run(1);
        Assert.Equal(1, Scale(Tween_VideoPopUp.myScript.Panel_LifePopUp));
        Assert.Equal(TPS_Controls.PlayerStates.Idle, TPS_Controls.myScript.PlayerState);
    }

    [Fact]
    public void L14_WithPopUpOnlyOnceRunningOutOfTimeKillsThePlayerButNotAfterAWin()
    {
        Play();
        Fire(0.25f);
        TimerScript.myScript.TimeLeft = 0.1f;
        Engine.Run(1);
        // After a win the timer is stopped: TimeLeft stays at 0.1 and no time pop-up opens, and
        // even with Is_PopUpOnlyOnce set the player does not die.
        Assert.Equal(0.1f, TimerScript.myScript.TimeLeft);
        Assert.Equal(0, Scale(Tween_VideoPopUp.myScript.Panel_TimePopUp));
        Tween_VideoPopUp.myScript.Is_PopUpOnlyOnce = true;
        TimerScript.myScript.TimeLeft = 0.1f;
        Engine.Run(1);
        Assert.False(Anim.GetBool("Is_Dead"));
        // On a fresh run with Is_PopUpOnlyOnce set, reaching 0 kills the player without showing
        // the pop-up, and the fail panel follows within 2 s.
        Play();
        Tween_VideoPopUp.myScript.Is_PopUpOnlyOnce = true;
        Engine.Frame();
        TimerScript.myScript.TimeLeft = 0.1f;
        Engine.Run(0.2f);
        Assert.True(Anim.GetBool("Is_Dead"));
        Assert.Equal(0, Scale(Tween_VideoPopUp.myScript.Panel_TimePopUp));
        Engine.Run(2);
        Assert.True(Game.LevelFail_Obj.activeSelf);
    }
}
