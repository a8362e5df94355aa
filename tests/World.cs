using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Starts the example's scenes as the game does: a fresh world, the menu, and a mission
/// played through the Loading scene.</summary>
static class World
{
    public static void Menu(int unlocked = 1, bool firstVisit = false, bool afterLevel = false)
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        Scenes.Register();
        Tween_Menu.Is_GameFirst = firstVisit;
        MenuManager.Is_CameFromLC = afterLevel;
        Engine.Load("Menu");
        if (unlocked > 1)
        {
            PlayerPrefs.SetInt(MyGamePrefs.UnlockedLevels, unlocked);
            Engine.Load("Menu");
        }
        Engine.Frame();
    }

    /// <summary>Picks the mission on the menu and plays it, in the example's level laid out under
    /// the scene name given; returns before the level's first frame, so a test can set the scene
    /// up as it needs.</summary>
    public static void Play(int level = 2, int unlocked = 0, string scene = "1_AbandonedCity")
    {
        Menu(Math.Max(level, unlocked));
        if (scene != "1_AbandonedCity") Engine.AddScene(scene, Scenes.Level);
        MenuManager.myScript.MissionSelction(level);
        MenuManager.myScript.BtnPlay_Call();
        Engine.Frame();
        LoadingManager.SceneName = scene;
        while (Application.loadedLevelName != scene) Engine.Frame();
    }

    public static GameObject Find(string name) => GameObject.Find(name);
    public static float Height(GameObject g) => g.GetComponent<RectTransform>().sizeDelta.y;
    public static float X(GameObject g) => g.transform.localPosition.x;
    public static float Scale(GameObject g) => g.transform.localScale.x;
    public static float Alpha(GameObject g) => g.GetComponent<UnityEngine.UI.Image>().color.a;
    public static Animator Anim => TPS_Controls.myScript.CharacterAnim;
    public static Transform Character => TPS_Controls.myScript.Character.transform;
    public static GameObject Soldier => Find("Soldier");

    /// <summary>Holds the fire button after at least one frame, once the level's gun is on.</summary>
    public static void Fire(float seconds)
    {
        Engine.Frame();
        PlayAreaManager.myScript.BtnFire_Call();
        Engine.Run(seconds);
        PlayAreaManager.myScript.BtnFire_CallOut();
    }

    public static void NoErrors() => Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Error"));
}
