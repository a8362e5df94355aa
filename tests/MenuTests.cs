/*
 * Drives the menu scene through the static World helpers and checks what each panel, popup and
 * timer leaves behind after simulated time. Each test sets up the scene with Menu, optionally as a
 * first visit, after a level or with a count of unlocked missions. It then calls the panel
 * scripts' In and Out methods through their myScript instances and advances time with Engine.Run
 * before asserting positions, sizes, sprites, texts and saved PlayerPrefs. Several tests reload
 * with Engine.Load or call Menu again mid-test to check what PlayerPrefs carry between visits, so
 * the order of steps inside a test matters.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static World;

public class MenuTests
{
    /// <summary>
    /// Looks up a scene object by name and returns its Text component; the energy labels are
    /// reached only this way.
    /// </summary>
    static Text Label(string name) => Find(name).GetComponent<Text>();

    [Fact]
    public void M1_FirstVisitPlaysTheIntroAndStartsTheMusicAt3_5s()
    {
        Menu(firstVisit: true);
        // At 3.3 s into a first visit the intro sound plays and the menu music has not started,
        // and 0.3 s later it has, so the music must start between 3.3 s and 3.6 s.
        Engine.Run(3.3f);
        Assert.False(SoundsManager.myScript.Sound_Menu.GetComponent<AudioSource>().isPlaying);
        Assert.True(SoundsManager.myScript.Sound_Ttl1.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(new Vector3(323.2f, 5.6f, 0), Tween_Menu.myScript.Bullet.transform.localPosition);
        Engine.Run(0.3f);
        Assert.True(SoundsManager.myScript.Sound_Menu.GetComponent<AudioSource>().isPlaying);
        // After 6.6 s in total the intro tweens are done, so the final title, bullet and panel
        // values and the Menu page state are checked.
        Engine.Run(3);
        Assert.Equal(new Vector3(123, 163, 0), Tween_Menu.myScript.Ttl1.transform.localPosition);
        Assert.Equal(new Vector3(410, 120, 0), Tween_Menu.myScript.Bullet.transform.localPosition);
        Assert.Equal(0, X(Tween_Menu.myScript.UpPanel));
        Assert.Equal(1, Alpha(Tween_Menu.myScript.Ttl1));
        Assert.Equal(MenuManager.GameInMenuState.Menu, MenuManager.myScript.GameAtPage);
        NoErrors();
    }

    [Fact]
    public void M1_LaterVisitsSnapTheTitlesAndOutAndInMoveThePanels()
    {
        // Without firstVisit the title is already at its final position as soon as Menu returns,
        // before any time runs.
        Menu();
        Assert.Equal(new Vector3(123, 163, 0), Tween_Menu.myScript.Ttl1.transform.localPosition);
        Engine.Run(1);
        Assert.Equal(0, X(Tween_Menu.myScript.DownPanel));
        // Menu_Out is given the up panel's offset. The down panel is expected to move the same
        // distance the other way, to 2500, while the title fades out and BG2 fades in.
        Tween_Menu.myScript.Menu_Out(-2500);
        Engine.Run(1);
        Assert.Equal(-2500, X(Tween_Menu.myScript.UpPanel));
        Assert.Equal(2500, X(Tween_Menu.myScript.DownPanel));
        Assert.Equal(0, Alpha(Tween_Menu.myScript.Ttl1));
        Assert.Equal(1, Alpha(Tween_Menu.myScript.BG2));
        // MenuInNew is expected to undo Menu_Out within one second.
        Tween_Menu.myScript.MenuInNew();
        Engine.Run(1);
        Assert.Equal(0, X(Tween_Menu.myScript.UpPanel));
        Assert.Equal(1, Alpha(Tween_Menu.myScript.Ttl1));
    }

    [Fact]
    public void M1_AfterALevelOnlyTheUpPanelComesInWithTheMusic()
    {
        // After a level the up panel is still mid-tween at 1 s, hence the two-decimal check. The
        // down panel is expected to stay off-screen at 2500.
        Menu(afterLevel: true);
        Engine.Run(1);
        Assert.Equal(308.55f, X(Tween_Menu.myScript.UpPanel), 2);
        Assert.Equal(2500, X(Tween_Menu.myScript.DownPanel));
        Assert.True(SoundsManager.myScript.Sound_Menu.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void M2_OptionsOpenOnePageAtATimeAndCloseTogether()
    {
        Menu();
        var options = Tween_Options.myScript;
        // Each page's In collapses the previous page's mask to zero height and opens its own to a
        // page-specific height: audio 226, language 282, credits 305, about 255. Help instead
        // switches its mask object on.
        options.Audio_In();
        Engine.Run(1);
        Assert.Equal(MenuManager.GameInMenuState.Audio, MenuManager.myScript.GameAtPage);
        Assert.Equal(226, Height(options.Mask_Audio));
        Assert.True(options.Btn_BackOpt.activeSelf);
        options.LanguageIn_In();
        Engine.Run(1);
        Assert.Equal(0, Height(options.Mask_Audio));
        Assert.Equal(0, Scale(options.Ttl_Audio));
        Assert.Equal(282, Height(options.Mask_Language));
        options.Credits_In();
        Engine.Run(1);
        Assert.Equal((MenuManager.GameInMenuState.Credits, 0f, 305f), (MenuManager.myScript.GameAtPage, Height(options.Mask_Language), Height(options.Mask_Credits)));
        options.About_In();
        Engine.Run(1);
        Assert.Equal((0f, 255f), (Height(options.Mask_Credits), Height(options.Mask_About)));
        options.Help_In();
        Engine.Run(1);
        Assert.Equal(MenuManager.GameInMenuState.HelpPage, MenuManager.myScript.GameAtPage);
        Assert.True(options.Mask_Help.activeSelf);
        Assert.Equal(0, Height(options.Mask_About));
        // Options_Out closes whichever page is open, returns to the Menu state, hides the back
        // button and moves the down panel to 2500.
        options.Options_Out();
        Engine.Run(1);
        Assert.Equal(MenuManager.GameInMenuState.Menu, MenuManager.myScript.GameAtPage);
        Assert.False(options.Mask_Help.activeSelf);
        Assert.False(options.Btn_BackOpt.activeSelf);
        Assert.Equal(2500, X(options.DownPanel));
    }

    [Fact]
    public void M3_StoreOpensTheMaskTo322AndClosesIt()
    {
        Menu();
        // The store mask opens to 322 within one second. Closing needs only 0.5 s, after which the
        // down panel sits at -2500 and the back button is hidden.
        Tween_Store.myScript.Store_In();
        Engine.Run(1);
        Assert.Equal(MenuManager.GameInMenuState.Store, MenuManager.myScript.GameAtPage);
        Assert.Equal(322, Height(Tween_Store.myScript.Mask_Store));
        Assert.Equal(1, Scale(Tween_Store.myScript.Ttl));
        Tween_Store.myScript.Store_Out();
        Engine.Run(0.5f);
        Assert.Equal(0, Height(Tween_Store.myScript.Mask_Store));
        Assert.Equal(-2500, X(Tween_Store.myScript.DownPanel));
        Assert.False(Tween_Store.myScript.Btn_BackStore.activeSelf);
    }

    [Fact]
    public void M4_CampaignPickerGlowsTheSavedCampaignAndEnablesNextForTheFirstTwo()
    {
        Menu();
        var picker = Tween_Campaigns.myScript;
        // After 1.2 s the details mask is at 380.04, checked to two decimals, and the fourth
        // campaign button is fully scaled.
        picker.Campaigns_In();
        Engine.Run(1.2f);
        Assert.Equal(380.04f, Height(picker.Mask_CampDetails), 2);
        Assert.Equal(1, Scale(picker.Btn_Camps[3]));
        // On opening, button index 0 shows its glow sprite and the others keep their normal
        // sprites.
        Assert.Same(picker.Btn_CampsGlow[0], picker.Btn_Camps[0].GetComponent<Image>().sprite);
        Assert.Same(picker.Btn_CampsNrmal[1], picker.Btn_Camps[1].GetComponent<Image>().sprite);
        Assert.Equal("Abandoned City", picker.CampaignTtl.text);
        Assert.True(picker.Btn_Next.GetComponent<Button>().enabled);
        // CheckCamp takes a 1-based campaign number. CheckCamp(3) glows button index 2, resets
        // index 0 to normal, sets the details text to size 25 centred, and disables Next at alpha
        // 0.5. CheckCamp(2) enables Next again.
        picker.CheckCamp(3);
        Assert.Same(picker.Btn_CampsGlow[2], picker.Btn_Camps[2].GetComponent<Image>().sprite);
        Assert.Same(picker.Btn_CampsNrmal[0], picker.Btn_Camps[0].GetComponent<Image>().sprite);
        Assert.Equal((25, TextAnchor.MiddleCenter), (picker.CampDetails.fontSize, picker.CampDetails.alignment));
        Assert.False(picker.Btn_Next.GetComponent<Button>().enabled);
        Assert.Equal(0.5f, Alpha(picker.Btn_Next));
        picker.CheckCamp(2);
        Assert.Equal("Dead Valley", picker.CampaignTtl.text);
        Assert.True(picker.Btn_Next.GetComponent<Button>().enabled);
        picker.Campaigns_Out();
        Engine.Run(1.2f);
        Assert.Equal(0, Height(picker.Mask_CampDetails));
        Assert.Equal(-2500, X(picker.DownPanel));
    }

    [Fact]
    public void M5_Campaign1SelectsTheHighestUnlockedMissionAndShowsItsDetails()
    {
        // With 3 unlocked, Camp1_In picks mission 3 as the highest unlocked, writes 3 to
        // SelectedLevel and fills in its name, rewards and gun type.
        Menu(unlocked: 3);
        // The star string holds one character per star: here "101" is expected to give alphas 1,
        // 0.2 and 1.
        PlayerPrefs.SetString(MyGamePrefs.StarCount[2], "101");
        var camp = Tween_Camp1.myScript;
        camp.Camp1_In();
        Engine.Run(1);
        Assert.Equal(("Mission 3", "3", "600", "Assault"), (camp.Mission_Name.text, camp.Mission_Reward1.text, camp.Mission_Reward2.text, camp.GunTypeName.text));
        Assert.Equal(new[] { 1f, 0.2f, 1f }, Array.ConvertAll(camp.Stars, Alpha));
        // Missions index from 0, so index 2 is mission 3 and stays unlocked, while index 3,
        // mission 4, shows its lock.
        Assert.False(camp.Missions[2].GetComponent<LevelDetails>().LockObj.activeSelf);
        Assert.True(camp.Missions[3].GetComponent<LevelDetails>().LockObj.activeSelf);
        Assert.True(camp.MissionScroll.activeSelf);
        Assert.Equal(435, Height(camp.Mask_Camp1Details));
        Assert.Equal(3, PlayerPrefs.GetInt(MyGamePrefs.SelectedLevel));
        camp.Camp1_Out();
        Engine.Run(0.5f);
        Assert.False(camp.MissionScroll.activeSelf);
        Assert.Equal(2500, X(camp.LevelStuff));
        // With 38 unlocked, campaign 1 opens on its last mission, 25, with none of its missions
        // locked. No time is run because Camp1_In sets the texts directly.
        Menu(unlocked: 38);
        Tween_Camp1.myScript.Camp1_In();
        Assert.Equal("Mission 25", Tween_Camp1.myScript.Mission_Name.text);
        Assert.DoesNotContain(Tween_Camp1.myScript.Missions, m => m.GetComponent<LevelDetails>().LockObj.activeSelf);
    }

    [Fact]
    public void M5_PagingStopsAtPages1And5AndMovesTheDotsAndArrows()
    {
        Menu();
        var camp = Tween_Camp1.myScript;
        camp.Camp1_In();
        // From page 1, four next calls reach page 5, and the fifth is expected to leave it there.
        for (int i = 0; i < 5; i++) camp.CheckNextSets();
        Engine.Run(2);
        Assert.Equal(5, camp.Count_Set);
        Assert.Equal(new[] { false, false, false, false, true }, Array.ConvertAll(camp.Dots, d => d.activeSelf));
        Assert.Same(camp.Sprite_ArrowNormal, camp.Btn_NextSet.sprite);
        Assert.Same(camp.Sprite_ArrowGlow, camp.Btn_BackSet.sprite);
        // Pages hold five missions each. Page 5 shows indices 20 to 24 at -250 to 250 in steps of
        // 125, while earlier pages sit out at -2500 and later ones at 2500.
        Assert.Equal(new[] { -250f, -125f, 0, 125, 250 }, Array.ConvertAll(camp.Missions[20..25], X));
        Assert.Equal(-2500, X(camp.Missions[15]));
        for (int i = 0; i < 5; i++) camp.CheckBackSets();
        Engine.Run(2);
        Assert.Equal(1, camp.Count_Set);
        Assert.True(camp.Dots[0].activeSelf);
        Assert.Same(camp.Sprite_ArrowNormal, camp.Btn_BackSet.sprite);
        Assert.Equal(new[] { -250f, -125f, 0, 125, 250 }, Array.ConvertAll(camp.Missions[0..5], X));
        Assert.Equal(2500, X(camp.Missions[5]));
        // Leaving on page 3 and opening again must reset to page 1, with mission index 10 back out
        // at 2500.
        camp.CheckNextSets();
        camp.CheckNextSets();
        camp.Camp1_Out();
        camp.Camp1_In();
        Engine.Run(2);
        Assert.Equal((1, true), (camp.Count_Set, camp.Dots[0].activeSelf));
        Assert.Equal(new[] { -250f, 2500 }, new[] { X(camp.Missions[0]), X(camp.Missions[10]) });
    }

    [Fact]
    public void M5_DetailsOpenOnlyForAnUnlockedLevel()
    {
        // Mission 5 can be selected while only 2 are unlocked, and its gun type text updates.
        // ShowLevelDeatils must still keep the details at scale 0 until an unlocked mission is
        // picked.
        Menu(unlocked: 2);
        var camp = Tween_Camp1.myScript;
        MenuManager.myScript.MissionSelction(5);
        Assert.Equal("Sniper", camp.GunTypeName.text);
        camp.ShowLevelDeatils();
        Engine.Run(0.5f);
        Assert.Equal(0, Scale(camp.LevelDetailsObj));
        MenuManager.myScript.MissionSelction(2);
        camp.ShowLevelDeatils();
        Engine.Run(0.5f);
        Assert.Equal(1, Scale(camp.LevelDetailsObj));
    }

    [Fact]
    public void M6_Campaign2StaysLockedAt25Unlocked()
    {
        // At 25 unlocked, both campaign 2 scripts bring their lock to 0 and keep their down panel
        // at -2500. Camp1_Out moves the lock away again.
        Menu(unlocked: 25);
        Tween_Camp2New.myScript.Camp1_In();
        Tween_Camp2.myScript.Camp1_In();
        Engine.Run(1);
        Assert.Equal((0f, -2500f), (X(Tween_Camp2New.myScript.CampLock), X(Tween_Camp2New.myScript.DownPanel)));
        Assert.Equal((0f, -2500f), (X(Tween_Camp2.myScript.CampLock), X(Tween_Camp2.myScript.DownPanel)));
        Tween_Camp2New.myScript.Camp1_Out();
        Engine.Run(0.5f);
        Assert.Equal(-2500, X(Tween_Camp2New.myScript.CampLock));
    }

    [Fact]
    public void M6_Campaign2OpensThePageOfTheHighestUnlocked()
    {
        // At 38 unlocked, campaign 2 is open up to its index 12, with index 13 locked. Index 12
        // lies on page 3 (indices 10 to 14), where Tween_Camp2 opens, and Tween_Camp2New shows
        // mission 38.
        Menu(unlocked: 38);
        Tween_Camp2.myScript.Camp1_In();
        Tween_Camp2New.myScript.Camp1_In();
        Engine.Run(2);
        var camp2 = Tween_Camp2.myScript;
        Assert.Equal(3, camp2.Count_Set);
        Assert.True(camp2.Dots[2].activeSelf);
        Assert.Equal(new[] { -250f, -125f, 0, 125, 250 }, Array.ConvertAll(camp2.Missions[10..15], X));
        Assert.DoesNotContain(camp2.Missions[0..10], m => X(m) < 2500 && X(m) > -2500);
        Assert.Equal(0, X(camp2.DownPanel));
        Assert.True(Tween_Camp2New.myScript.Missions[13].GetComponent<LevelDetails>().LockObj.activeSelf);
        Assert.False(Tween_Camp2New.myScript.Missions[12].GetComponent<LevelDetails>().LockObj.activeSelf);
        Assert.Equal("Mission 38", Tween_Camp2New.myScript.Mission_Name.text);
        Assert.True(Tween_Camp2New.myScript.MissionScroll.activeSelf);
        Assert.Equal(0, X(Tween_Camp2New.myScript.DownPanel));
        var camp = Tween_Camp2New.myScript;
        camp.CheckNextSets();
        camp.Camp1_Out();
        camp.Camp1_In();
        Engine.Run(2);
        Assert.Equal((1, true), (camp.Count_Set, camp.Dots[0].activeSelf));
        Assert.Equal(new[] { -250f, 2500 }, new[] { X(camp.Missions[0]), X(camp.Missions[5]) });
        // At 28 unlocked the highest is index 2, on page 1, so reopening after paging is expected
        // to land there again.
        Menu(unlocked: 28);
        camp2 = Tween_Camp2.myScript;
        camp2.Camp1_In();
        camp2.CheckNextSets();
        camp2.Camp1_Out();
        camp2.Camp1_In();
        Assert.True(camp2.Dots[0].activeSelf);
    }

    [Fact]
    public void M7_ConsumablesOpenAndCloseAtOnce()
    {
        Menu();
        var panel = Tween_Consumables.myScript;
        panel.Consumable_In();
        Engine.Run(1);
        Assert.Equal((435f, 1f, true), (Height(panel.Mask_PanelDetails), Scale(panel.Ttl), panel.Btn_BackConsu.activeSelf));
        // Consumable_Out is checked with no time run: mask, title scale, panel position and back
        // button are all reset at once.
        panel.Consumable_Out();
        Assert.Equal((0f, 0f, -2500f, false), (Height(panel.Mask_PanelDetails), Scale(panel.Ttl), X(panel.DownPanel), panel.Btn_BackConsu.activeSelf));
    }

    [Fact]
    public void M8_DailyBonusShowsOnTheFirstVisitOfTheDay()
    {
        // A fresh Menu counts as the first visit of the day, so the bonus popup shows on day 1.
        Menu();
        Assert.Equal(1, DailyBonusManager.myScript.BonusAt_Day);
        Assert.True(DailyBonusManager.myScript.DailyBonusObj.activeSelf);
        Engine.Run(1.2f);
        // The scroll panel's width depends on the bonus day: 5991 here and 5091 in the next test.
        Assert.Equal(new Vector2(5991, 300), Tween_DailyBonus.myScript.ScrollPanel.GetComponent<RectTransform>().sizeDelta);
        Assert.True(Tween_DailyBonus.myScript.Panel30.activeSelf);
        Tween_DailyBonus.myScript.DB_Out();
        Engine.Run(0.3f);
        Assert.False(DailyBonusManager.myScript.DailyBonusObj.activeSelf);
        Assert.Equal(0, Alpha(Tween_DailyBonus.myScript.BG));
    }

    [Fact]
    public void M8_TheDayMovesOnceADayAndWrapsAfter30()
    {
        Menu();
        // Reloading the same day keeps day 1 and does not show the popup again.
        Engine.Load("Menu");
        Assert.Equal(1, DailyBonusManager.myScript.BonusAt_Day);
        Assert.False(DailyBonusManager.myScript.DailyBonusObj.activeSelf);
        // A stored last-bonus day in the past makes the next load count as a new day, which
        // changes the scroll panel's width.
        PlayerPrefs.SetString("BonusLastDay", "2000-01-01");
        PlayerPrefs.SetInt("BonusAt_Day", 2);
        Engine.Load("Menu");
        Engine.Run(1.2f);
        Assert.Equal(5091, Tween_DailyBonus.myScript.ScrollPanel.GetComponent<RectTransform>().sizeDelta.x);
        PlayerPrefs.SetString("BonusLastDay", "2000-01-01");
        // With day 30 stored and a past last day, the next load wraps back to day 1.
        PlayerPrefs.SetInt("BonusAt_Day", 30);
        Engine.Load("Menu");
        Assert.Equal(1, DailyBonusManager.myScript.BonusAt_Day);
    }

    /// <summary>
    /// Sets up a visit whose energy was last updated secondsAgo in the past, stored as
    /// DateTime.ToBinary text. It then reloads and runs 0.05 s so the offline refill is applied
    /// before the labels are read.
    /// </summary>
    static void EnergyAt(int energy, double secondsAgo)
    {
        Menu();
        PlayerPrefs.SetInt(MyGamePrefs.PlayerEnergy, energy);
        PlayerPrefs.SetString(MyGamePrefs.EnergyTime, DateTime.Now.AddSeconds(-secondsAgo).ToBinary().ToString());
        Engine.Load("Menu");
        Engine.Run(0.05f);
    }

    [Fact]
    public void M9_EnergyRefillsOfflineAndCarriesTheRemainder()
    {
        // The asserted values fit a 300 s cycle. 750 s gives two units (5 to 7) and ends 150 s
        // into the next cycle, so 150 s remain, shown as 02 : 30.
        EnergyAt(5, 750);
        Assert.Equal("7/10", Label("Text_EnergyShow").text);
        Assert.Equal("More In : 02 : 30", Label("Text_MoreIn").text);
        Assert.Equal(TextAnchor.MiddleLeft, Label("Text_MoreIn").alignment);
        Assert.Equal(7, PlayerPrefs.GetInt(MyGamePrefs.PlayerEnergy));
        // 3000 s would add ten units to 8, but energy stops at 10, the label reads Energy Full and
        // the bar is full.
        EnergyAt(8, 3000);
        Assert.Equal("10/10", Label("Text_EnergyShow").text);
        Assert.Equal("Energy Full", Label("Text_MoreIn").text);
        Assert.Equal(1, EnergyBarManager.myScript.EnergyBar.fillAmount);
    }

    [Fact]
    public void M9_ACycleEndingAddsAUnitAndQuitSavesTheTime()
    {
        // Starting 299 s into a cycle, the cycle ends within the 2.5 s run. That adds one unit,
        // saves 6 and fills the bar to 6/10.
        EnergyAt(5, 299);
        Engine.Run(2.5f);
        Assert.Equal("6/10", Label("Text_EnergyShow").text);
        Assert.Equal(6, PlayerPrefs.GetInt(MyGamePrefs.PlayerEnergy));
        Assert.Equal(0.6f, EnergyBarManager.myScript.EnergyBar.fillAmount, 3);
        // Quitting writes the current time back in the same binary format, and it must be within 5
        // s of now.
        Engine.Quit();
        DateTime saved = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString(MyGamePrefs.EnergyTime)));
        Assert.InRange((DateTime.Now - saved).TotalSeconds, 0, 5);
    }

    [Fact]
    public void M10_NotEnoughMoneyPopupScalesInAndOut()
    {
        Menu();
        // The popup scales fully in, and back out, within 0.6 s each way.
        Tween_NoMoney.myScript.PopUpIN();
        Engine.Run(0.6f);
        Assert.Equal(1, Scale(Tween_NoMoney.myScript.PopUpPanel));
        Tween_NoMoney.myScript.PopUpOut();
        Engine.Run(0.6f);
        Assert.Equal(0, Scale(Tween_NoMoney.myScript.PopUpPanel));
    }

    [Fact]
    public void M11_APickedMissionLoadsThroughTheLoadingScene()
    {
        Menu(unlocked: 5);
        MenuManager.myScript.MissionSelction(5);
        // The first frame after Play is in the Loading scene with the target name stored. The next
        // frame is in that scene with level 5 and gun type 2 set, and the sound manager still
        // exists.
        MenuManager.myScript.BtnPlay_Call();
        Engine.Frame();
        Assert.Equal(("Loading", "1_AbandonedCity"), (Application.loadedLevelName, LoadingManager.SceneName));
        Engine.Frame();
        Assert.Equal("1_AbandonedCity", Application.loadedLevelName);
        Assert.Equal(5, LevelManager.myScript.SelectedLevel);
        Assert.Equal(2, PlayerPrefs.GetInt(MyGamePrefs.SelectedGunType));
        Assert.True(SoundsManager.myScript != null);
    }
}
