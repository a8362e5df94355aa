// The scenes the code loads by name, laid out as the editor would from blank placeholder objects
// (no art): the scripts on them and their public fields set as a scene sets them.
using System.Collections.Generic;
using System.Reflection;
using TouchControlsKit;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each scene builder makes its objects only through the helpers below. Explicit fields go on first
/// and Auto comes last, so only fields the builder left unset get placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Each name is bound to the builder that lays that scene out. A name must match the string
    /// passed when loading: Main loads "Menu" first.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Menu", Menu);
        Engine.AddScene("Loading", Loading);
        Engine.AddScene("1_AbandonedCity", Level);
    }

    // ---- placeholders ----

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        var g = new GameObject(name);
        // Parenting happens before the position is set, so x, y and z count from the parent. With
        // no parent they are world coordinates.
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    /// <summary>
    /// Every UI placeholder is a white Image. Scale 0 is used for parts that grow in, and alpha 0
    /// for parts that fade in.
    /// </summary>
    static GameObject Ui(string name, GameObject parent = null, float x = 0, float scale = 1, float alpha = 1)
    {
        GameObject g = Obj(name, parent, x);
        g.AddComponent<Image>().color = new Color(1, 1, 1, alpha);
        g.transform.localScale = new Vector3(scale, scale, scale);
        return g;
    }

    /// <summary>
    /// Returns the same object so the call can nest inside another helper, as in Hidden(Ui(...)).
    /// </summary>
    static GameObject Hidden(GameObject g) { g.SetActive(false); return g; }

    /// <summary>
    /// This only sets up AlphaScript. The fade itself runs only when something calls AlphFade,
    /// tweening from the current alpha to the given one.
    /// </summary>
    static GameObject Faded(GameObject g, float to, float time = 1, float delay = 0)
    {
        var alpha = g.AddComponent<AlphaScript>();
        alpha.AlphaValue = to; alpha.TimeInSec = time; alpha.Delay = delay;
        return g;
    }

    /// <summary>
    /// Names count from 1, so Row("Dot", 5, g) gives Dot1 to Dot5. All are children of parent at x
    /// 0 with the same scale.
    /// </summary>
    static GameObject[] Row(string name, int count, GameObject parent, float scale = 1)
    {
        var row = new GameObject[count];
        for (int i = 0; i < count; i++) row[i] = Ui(name + (i + 1), parent, 0, scale);
        return row;
    }

    /// <summary>
    /// Shortens AddComponent so a component can be added and used inside one expression.
    /// </summary>
    static T Add<T>(GameObject g) where T : Component, new() => g.AddComponent<T>();

    /// <summary>A screen that tweens in: its title starts at scale 0, its down panel off to the
    /// side, its back button hidden.</summary>
    static T Screen<T>(GameObject g, string backButton = null, float panelX = -2500) where T : MonoBehaviour, new()
    {
        // Each string passed to Set must name a field of T. If it doesn't, GetField returns null
        // and the SetValue call throws.
        T screen = Add<T>(g);
        // With no back button given (daily bonus, level fail), no hidden button is made.
        if (backButton != null) Set(screen, backButton, Hidden(Ui(backButton, g)));
        // Ui's fourth argument is the scale, so the title starts at scale 0.
        Set(screen, "Ttl", Ui("Ttl", g, 0, 0));
        // The default -2500 puts the panel off to the left. The daily bonus and level-fail screens
        // pass 2500 to start it on the right.
        Set(screen, "DownPanel", Ui("DownPanel", g, panelX));
        return screen;
    }

    /// <summary>
    /// NonPublic lets builders fill private fields too, such as the helicopter's mAnimationCurves.
    /// </summary>
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

    /// <summary>Every object, text, image and sprite field the scene left unset gets a blank
    /// placeholder: a child named after the field.</summary>
    static T Auto<T>(T script) where T : MonoBehaviour
    {
        // Only public fields declared on T itself are visited. Fields from base classes and
        // private fields stay as they are.
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
        {
            // A field that is already set is skipped, which is why Auto must run after every
            // explicit assignment. Value-type fields box to non-null and are skipped as well.
            if (f.GetValue(script) != null) continue;
            GameObject g = script.gameObject;
            // Each handled type gets its own placeholder. A GameObject becomes an Image child, a
            // Text or Image becomes a bare child with that component, a Sprite becomes a named
            // unparented sprite, and a Sprite[] gets four blank sprites. Fields of any other type
            // stay null.
            if (f.FieldType == typeof(GameObject)) f.SetValue(script, Ui(f.Name, g));
            else if (f.FieldType == typeof(Text)) f.SetValue(script, Add<Text>(Obj(f.Name, g)));
            else if (f.FieldType == typeof(Image)) f.SetValue(script, Add<Image>(Obj(f.Name, g)));
            else if (f.FieldType == typeof(Sprite)) f.SetValue(script, new Sprite { name = f.Name });
            else if (f.FieldType == typeof(Sprite[])) f.SetValue(script, new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() });
        }
        return script;
    }

    /// <summary>Per-level data both scenes read: medals 3, cash 500 + 50 a level; every fifth
    /// level a sniper level.</summary>
    static void Levels(GameObject g)
    {
        var details = Add<LevelDetailsManager>(g);
        // Both tables have 50 entries, one per level number from 1 to 50 used by the campaigns.
        details.LevelReward = new Vector2[50];
        details.LevelType = new int[50];
        for (int i = 0; i < 50; i++)
        {
            // Cash rises by 50 per index: index 0 gets (3, 500) and index 9 gets (3, 950).
            details.LevelReward[i] = new Vector2(3, 500 + 50 * i);
            // Indexes 4, 9, …, 49 get type 2, which is ten of the fifty. All the rest get type 1.
            details.LevelType[i] = i % 5 == 4 ? 2 : 1;
        }
    }

    /// <summary>
    /// Returns the manager's object, but the Menu builder ignores the result.
    /// </summary>
    static GameObject Sounds()
    {
        var sounds = Add<SoundsManager>(Obj("SoundsManager"));
        // Every public GameObject field of SoundsManager gets a child named after it, carrying an
        // AudioSource with a blank clip.
        foreach (FieldInfo f in typeof(SoundsManager).GetFields())
            if (f.FieldType == typeof(GameObject)) { GameObject s = Obj(f.Name, sounds.gameObject); Add<AudioSource>(s).clip = new AudioClip(); f.SetValue(sounds, s); }
        return sounds.gameObject;
    }

    // ---- Menu ----

    /// <summary>The first five tiles stand in the visible slots, unless all are parked at 2500.</summary>
    static GameObject[] Tiles(GameObject parent, int firstLevel, bool parked)
    {
        // Tile i stands for level firstLevel + i, so 25 tiles cover firstLevel to firstLevel + 24.
        var tiles = new GameObject[25];
        for (int i = 0; i < 25; i++)
        {
            // Visible slots step by 125: tile 0 sits at -250, tile 2 at 0 and tile 4 at 250. All
            // other tiles wait at 2500.
            tiles[i] = Ui("Mission" + (firstLevel + i), parent, i < 5 && !parked ? -250 + 125 * i : 2500);
            var tile = Add<LevelDetails>(tiles[i]);
            tile.LevelNumber = firstLevel + i;
            // Every tile gets its own Lock child, which LevelDetails.CheckLock shows or hides
            // against the unlocked count.
            tile.LockObj = Ui("Lock", tiles[i]);
        }
        return tiles;
    }

    static T Campaign<T>(GameObject g, int firstLevel, bool locked = false) where T : MonoBehaviour, new()
    {
        // All three campaign screens share the field name Btn_BackCamp1 for their back button.
        T screen = Screen<T>(g, "Btn_BackCamp1");
        // The tiles hang under LevelStuff, which itself starts 2500 to the right.
        GameObject levelStuff = Obj("LevelStuff", g, 2500);
        Set(screen, "LevelStuff", levelStuff);
        // Only Tween_Camp2 gets parked tiles. Tween_Camp2New is a separate type, so its first five
        // tiles sit in the slots.
        Set(screen, "Missions", Tiles(levelStuff, firstLevel, screen is Tween_Camp2));
        Set(screen, "Dots", Row("Dot", 5, g));
        // The background starts at alpha 0 and fades to 1 over 0.25 seconds.
        Set(screen, "BG_Camp1", Faded(Ui("BG_Camp1", g, 0, 1, 0), 1, 0.25f));
        // Locked campaigns get a CampLock starting off to the left. Camp1 passes no lock, so its
        // CampLock field, if it has one, is filled by Auto.
        if (locked) Set(screen, "CampLock", Ui("CampLock", g, -2500));
        // GetField looks for a public field named Stars. Only screen types that have one get
        // stars, the hidden scroll and the scale-0 details object.
        if (screen.GetType().GetField("Stars") != null)
        {
            Set(screen, "Stars", Row("Star", 3, g));
            Set(screen, "MissionScroll", Hidden(Ui("MissionScroll", g)));
            Set(screen, "LevelDetailsObj", Ui("LevelDetailsObj", g, 0, 0));
        }
        return Auto(screen);
    }

    public static void Menu()
    {
        Sounds();
        GameObject canvas = Obj("Canvas");
        // MenuManager sits on its own object. LevelDetails.CheckLock reads UnlockedLevels through
        // its static myScript.
        Add<MenuManager>(Obj("MenuManager"));
        Levels(Obj("LevelDetailsManager"));

        var menu = Add<Tween_Menu>(Obj("Menu", canvas));
        // The two panels start on opposite sides, up at -2500 and down at 2500.
        menu.UpPanel = Ui("UpPanel", menu.gameObject, -2500);
        menu.DownPanel = Ui("DownPanel", menu.gameObject, 2500);
        // AlphaImage and BG2 start opaque and fade to clear over 1 second.
        menu.AlphaImage = Faded(Ui("AlphaImage", menu.gameObject), 0, 1);
        menu.BG2 = Faded(Ui("BG2", menu.gameObject), 0);
        // The titles start clear at scale 3 and fade in one after another, with delays of 0.5, 1,
        // 1.5 and 2 seconds. Ttl3 and Ttl3_33 share the 1.5-second delay.
        menu.Ttl1 = Faded(Ui("Ttl1", menu.gameObject, 0, 3, 0), 1, 1, 0.5f);
        menu.Ttl2 = Faded(Ui("Ttl2", menu.gameObject, 0, 3, 0), 1, 1, 1);
        menu.Ttl3 = Faded(Ui("Ttl3", menu.gameObject, 0, 3, 0), 1, 1, 1.5f);
        menu.Ttl3_33 = Faded(Ui("Ttl3_33", menu.gameObject, 0, 1, 0), 1, 1, 1.5f);
        menu.Bullet = Faded(Ui("Bullet", menu.gameObject, 0, 3, 0), 1, 1, 2);

        var options = Add<Tween_Options>(Obj("Options", canvas));
        options.Btn_BackOpt = Hidden(Ui("Btn_BackOpt", options.gameObject));
        options.DownPanel = Ui("DownPanel", options.gameObject, 2500);
        options.Mask_Help = Hidden(Ui("Mask_Help", options.gameObject));
        // Makes Ttl_Audio, Ttl_Language, Ttl_About, Ttl_Credits and Ttl_Help, each at scale 0.
        foreach (string page in new[] { "Audio", "Language", "About", "Credits", "Help" })
            Set(options, "Ttl_" + page, Ui("Ttl_" + page, options.gameObject, 0, 0));
        Auto(options);

        Auto(Screen<Tween_Store>(Obj("Store", canvas), "Btn_BackStore"));

        var campaigns = Screen<Tween_Campaigns>(Obj("Campaigns", canvas), "Btn_BackCamps");
        // Four campaign buttons, Btn_Camp1 to Btn_Camp4, start at scale 0. The two string arrays
        // that follow hold one entry per button, in the same order.
        campaigns.Btn_Camps = Row("Btn_Camp", 4, campaigns.gameObject, 0);
        campaigns.String_CampaignTtl = new[] { "Abandoned City", "Dead Valley", "Coming Soon", "Coming Soon" };
        campaigns.String_Content = new[] { "Clear the city, street by street.", "Take the valley back.", "More missions soon.", "More missions soon." };
        // The assignment returns the new object, so the Button goes on the same object that
        // Btn_Next now holds.
        Add<Button>(campaigns.Btn_Next = Ui("Btn_Next", campaigns.gameObject));
        Auto(campaigns);

        // Camp1 covers levels 1 to 25.
        Campaign<Tween_Camp1>(Obj("Camp1", canvas), 1);
        // Both second-campaign screens cover levels 26 to 50 and start locked.
        Campaign<Tween_Camp2>(Obj("Camp2", canvas), 26, true);
        Campaign<Tween_Camp2New>(Obj("Camp2New", canvas), 26, true);

        Auto(Screen<Tween_Consumables>(Obj("Consumables", canvas), "Btn_BackConsu"));

        var noMoney = Add<Tween_NoMoney>(Obj("NoMoney", canvas));
        // The pop-up panel starts at scale 0. NoMoney gets no Auto, so any other fields it has
        // stay unset.
        noMoney.PopUpPanel = Ui("PopUpPanel", noMoney.gameObject, 0, 0);

        var energy = Add<EnergyBarManager>(Obj("Energy", canvas));
        // Ten energy units. TumeForEnergyFill and TempTime both start at 300.
        energy.TotalEnergy = 10;
        energy.TumeForEnergyFill = 300;
        energy.TempTime = 300;
        Auto(energy);

        // The daily bonus object starts hidden. DailyBonusManager, whose DailyBonusObj is set
        // below, is the code that shows or hides it.
        GameObject bonusObj = Hidden(Obj("DailyBonus", canvas));
        // No back button, and the down panel starts on the right at 2500.
        var bonus = Screen<Tween_DailyBonus>(bonusObj, null, 2500);
        // BG starts at full alpha, and its fade target is also 1. Panel29 and Panel30 stay hidden
        // until shown.
        bonus.BG = Faded(Ui("BG", bonusObj), 1);
        bonus.Panel29 = Hidden(Ui("Panel29", bonusObj));
        bonus.Panel30 = Hidden(Ui("Panel30", bonusObj));
        Auto(bonus);
        Add<DailyBonusManager>(Obj("DailyBonusManager")).DailyBonusObj = bonusObj;
    }

    // ---- Loading ----

    public static void Loading() => Add<LoadingManager>(Obj("LoadingManager"));

    // ---- Level ----

    public static void Level()
    {
        GameObject services = Obj("Services");
        // The three service scripts share one object.
        Add<AdsManager>(services); Add<PlayGameServicesHandler>(services); Add<AchievementUnlocker>(services);
        Add<LevelManager>(Obj("LevelManager"));
        Levels(Obj("LevelDetailsManager"));

        // Templates hang under a hidden parent and are only copied with Instantiate.
        GameObject prefabs = Hidden(Obj("Prefabs"));
        GameObject Prefab(string name) => Obj(name, prefabs);
        GameObject explosion = Prefab("Explosion"), crash = Prefab("CrashParticle");
        GameObject grenade = Prefab("Grenade"), fireBottle = Prefab("FireBottle");
        // GrenadeManager and FireBottleManager call GetComponent<Rigidbody>() on each copy to push
        // it. Without a Rigidbody that call returns null.
        Add<Rigidbody>(grenade); Add<Rigidbody>(fireBottle);

        // The road is a wide box tagged "Road", 200 by 200, centred 50 units ahead of the origin.
        GameObject ground = Obj("Road", null, 0, -0.5f, 50);
        ground.tag = "Road";
        Add<Collider>(ground).size = new Vector3(200, 1, 200);

        // A 300-wide, 60-high, 2-deep box at z 150, the road's far edge.
        Add<Collider>(Obj("Buildings", null, 0, 0, 150)).size = new Vector3(300, 60, 2);

        // The on-screen controls.
        GameObject canvas = Obj("Canvas");
        GameObject playArea = Obj("PlayArea", canvas);
        // The controls are named so they can be found by name below. They must exist before those
        // GameObject.Find calls.
        Add<TCKJoystick>(Ui("JoyStick_Movement", playArea)).transform.localPosition = new Vector3(150, 150, 0);
        Add<TCKJoystick>(Ui("JoyStick_Fire", playArea)).transform.localPosition = new Vector3(1100, 150, 0);
        Add<TCKTouchpad>(Ui("TouchPad", playArea));
        Add<Crosshair>(Ui("Crosshair", playArea));
        Auto(Add<EnemyHealthBar>(Obj("EnemyHealthBar", playArea)));
        Auto(Add<TimerScript>(Obj("Timer", playArea)));

        // The player: its controller holds the movement, the controls manager and the throws.
        GameObject player = Obj("Player");
        // Gravity is off on the player's Rigidbody.
        Add<Rigidbody>(player).useGravity = false;
        // Movement, the on-screen control handling and the player manager all share the player
        // object, so each can reach the others with GetComponent.
        var tps = Add<TPS_Controls>(player);
        var playAreaManager = Add<PlayAreaManager>(player);
        Add<PlayerManager>(player);
        tps.Character = Obj("Character", player);
        tps.CharacterAnim = Add<Animator>(tps.Character);
        tps.CharCollider = Obj("PlayerCollider", tps.Character);
        tps.CharCollider.tag = "Player";
        // A 1×2×1 box centred at height 1 covers the body from 0 to 2. The child carrying it is
        // tagged "Player".
        var body = Add<Collider>(tps.CharCollider);
        body.size = new Vector3(1, 2, 1); body.center = new Vector3(0, 1, 0);
        tps.SpineBone = Obj("SpineBone", tps.Character, 0, 1.2f);
        // Body and helmet carry different renderer types, skinned and plain.
        tps.PlayerMesh = new[] { Obj("Body", tps.Character), Obj("Helmet", tps.Character) };
        Add<SkinnedMeshRenderer>(tps.PlayerMesh[0]); Add<MeshRenderer>(tps.PlayerMesh[1]);
        var look = Add<FreeCameraLook>(Obj("CameraRig", tps.Character));
        // The pivot sits above and behind the shoulder, at (0.6, 1.91, 0.555) from the rig. The
        // look script turns this pivot.
        tps.CameraPivot = Obj("CameraPivot", look.gameObject, 0.6f, 1.91f, 0.555f);
        look.pivot = tps.CameraPivot.transform;
        tps.PlayerCamera = Obj("PlayerCamera", tps.CameraPivot);
        // Tagged MainCamera, so Camera.main, which the grenade throws use, finds this camera while
        // it is the enabled one.
        tps.PlayerCamera.tag = "MainCamera";
        Add<Camera>(tps.PlayerCamera).fieldOfView = 45;
        // These lookups find the joysticks and touchpad made above by name.
        tps.Move_JoyStick = GameObject.Find("JoyStick_Movement");
        tps.Fire_JoyStick = GameObject.Find("JoyStick_Fire");
        tps.SwipeJoyStick = GameObject.Find("TouchPad");
        tps.MoveSpeed = 4;
        // Each string matches its field name, dropping the Value_ prefix where there is one.
        tps.Value_InputMagnitude = "InputMagnitude"; tps.Value_Input_H = "Input_H"; tps.Value_Input_V = "Input_V";
        tps.Value_AimInput_H = "AimInput_H"; tps.Value_AimInput_V = "AimInput_V";
        tps.IsVault = "IsVault"; tps.IsVault_Back = "IsVault_Back"; tps.Is_Crouch = "Is_Crouch"; tps.Is_Grenade = "Is_Grenade";
        tps.Is_Shoot = "Is_Shoot"; tps.Is_Reload = "Is_Reload"; tps.Is_Hit1 = "Is_Hit1"; tps.Is_Hit2 = "Is_Hit2";
        tps.Value_WeaponNumber = "WeaponNumber"; tps.Is_Dead = "Is_Dead";

        // Every gun hangs from the hand, and the grenade and fire-bottle throws start from it.
        GameObject hand = Obj("Hand", tps.Character, 0.4f, 1.3f, 0.3f);
        // Six blood templates, Blood0 to Blood5, shared by all twelve guns.
        GameObject[] blood = new GameObject[6];
        for (int i = 0; i < 6; i++) blood[i] = Prefab("Blood" + i);
        GameObject Gun(string name, bool sniper)
        {
            GameObject g = Hidden(Obj(name, hand));
            var weapon = Add<WeaponManger>(g);
            // A sniper holds 5 rounds with a 1-second delay and type 2. An assault gun holds 30
            // rounds with a 0.1-second delay and type 0.
            weapon.MagazineSize = sniper ? 5 : 30;
            weapon.BulletDelay = sniper ? 1 : 0.1f;
            weapon.WeaponType = sniper ? 2 : 0;
            weapon.Is_Sniper = sniper;
            weapon.Is_ReadyToFire = true;
            // Prefab makes a new template on each call, so every gun gets its own muzzle, impact
            // and bullet-line templates.
            weapon.MuzzleSplash = Prefab("MuzzleSplash");
            // The muzzle point sits 0.6 ahead of the gun's origin.
            weapon.MuzzleSplashPos = Obj("MuzzlePos", g, 0, 0, 0.6f);
            weapon.Imapact_SoftBody = Prefab("Impact_SoftBody");
            weapon.Imapact_Iron = Prefab("Impact_Iron");
            weapon.Imapact_Wood = Prefab("Impact_Wood");
            weapon.Imapact_Concrete = Prefab("Impact_Concrete");
            weapon.Impacts_Blood = blood;
            weapon.BulletLine = Prefab("BulletLine");
            return g;
        }
        tps.AssaultGuns = new GameObject[10];
        for (int i = 0; i < 10; i++) tps.AssaultGuns[i] = Gun("AssaultGun" + (i + 1), false);
        tps.SniperGuns = new[] { Gun("SniperGun1", true), Gun("SniperGun2", true) };
        tps.Guns = new GameObject[10];
        // Array.Copy copies references, so Guns holds the same ten assault gun objects, not new
        // ones.
        System.Array.Copy(tps.AssaultGuns, tps.Guns, 10);

        // Both throw scripts share the hand object and the hidden templates made above.
        var grenades = Add<GrenadeManager>(player);
        grenades.GrenadeObj = grenade; grenades.HandPos = hand;
        var bottles = Add<FireBottleManager>(player);
        bottles.FireBottleObj = fireBottle; bottles.HandPos = hand;

        // The control manager gets the same joystick and touchpad objects the controller found by
        // name.
        playAreaManager.JoyStick_Movement = tps.Move_JoyStick;
        playAreaManager.JoyStick_Fire = tps.Fire_JoyStick;
        playAreaManager.TouchPad = tps.SwipeJoyStick;
        // Each name must match a PlayAreaManager field for Set to succeed.
        foreach (string button in new[] { "Btn_Sniper", "Btn_Grenade", "Btn_FireBottle", "Btn_Bazooka", "Btn_Reload", "Btn_ScreenFire" })
            Set(playAreaManager, button, Ui(button, playArea));
        playAreaManager.SniperScope = Hidden(Ui("SniperScope", playArea));
        playAreaManager.Btn_PlayerUp = Hidden(Ui("Btn_PlayerUp", playArea));
        // The reload ring is a bare Image, not a Ui placeholder.
        playAreaManager.ReloadRing = Add<Image>(Obj("ReloadRing", playArea));

        // The level's managers and panels.
        var game = Add<GameManager>(Obj("GameManager"));
        game.Player = player;
        game.PlayArea_Obj = playArea;
        game.Pause_Obj = Hidden(Ui("Pause", canvas));
        game.LevelTime = new float[50];
        // Every one of the 50 levels gets 120.
        for (int i = 0; i < 50; i++) game.LevelTime[i] = 120;
        game.Text_Grenade = Add<Text>(Obj("Text_Grenade", playArea));
        game.Text_FireBottle = Add<Text>(Obj("Text_FireBottle", playArea));

        // The assignment chain stores the hidden object in the GameManager field and in the local
        // variable.
        GameObject fail = game.LevelFail_Obj = Hidden(Obj("LevelFail", canvas));
        // The fail screen's down panel starts on the right, and it has no back button.
        Auto(Screen<Tween_LF>(fail, null, 2500));

        GameObject complete = game.LevelComplete_Obj = Hidden(Obj("LevelComplete", canvas));
        var lc = Add<Tween_LC>(complete);
        // The circle starts at scale 0 and alpha 0, and fades to 1 over 1 second.
        lc.Circle = Faded(Ui("Circle", complete, 0, 0, 0), 1);
        lc.Ttl1 = Ui("Ttl1", complete, 0, 0);
        lc.Ttl2 = Ui("Ttl2", complete, 0, 0);
        lc.StarsGrey = Row("StarGrey", 3, complete);
        lc.StarsGold = Row("StarGold", 3, complete);
        // The gold stars start hidden over the visible grey ones.
        foreach (GameObject hidden in lc.StarsGold) hidden.SetActive(false);
        lc.Lines = Row("Line", 2, complete);
        foreach (GameObject hidden in lc.Lines) hidden.SetActive(false);
        foreach (string panel in new[] { "Panel_HS", "Panel_Accu", "Panel_TK", "Panel_TR", "DownBar" })
            Set(lc, panel, Ui(panel, complete, -2500, 0));
        // Tween_LC gets its own Auto, then GameManager gets its Auto last, after all its explicit
        // fields are set.
        Auto(lc);
        Auto(game);

        var popUps = Add<Tween_VideoPopUp>(Obj("VideoPopUps", canvas));
        // Both pop-up panels start at scale 0.
        popUps.Panel_TimePopUp = Ui("Panel_TimePopUp", popUps.gameObject, 0, 0);
        popUps.Panel_LifePopUp = Ui("Panel_LifePopUp", popUps.gameObject, 0, 0);

        var help = Add<HelpManager>(Obj("HelpManager", canvas));
        foreach (string step in new[] { "SwipeToRotateHelpObj", "MoveJoyHelpObj", "CrouchHelpObj", "FireHelpObj" })
            Set(help, step, Hidden(Ui(step, help.gameObject)));
        // The tutorial wall is a 10-wide box 12 units ahead of the origin.
        help.ColliderObj = Obj("TutorialWall", null, 0, 0, 12);
        Add<Collider>(help.ColliderObj).size = new Vector3(10, 1, 1);

        // The level's world: cover, the mounted gun, an obstacle, explosives, enemies and vehicles.
        GameObject cover = Obj("CrouchPoint", null, -4);
        cover.tag = "CrouchPoint";
        // A trigger box 1×2×1, centred at height 1, 4 units to the left, tagged "CrouchPoint".
        var coverBox = Add<Collider>(cover); coverBox.isTrigger = true; coverBox.size = new Vector3(1, 2, 1); coverBox.center = new Vector3(0, 1, 0);

        var vulcan = Add<VulcanManager>(Obj("VulcanGun", null, 4));
        vulcan.VulcanCamera = Obj("VulcanCamera", vulcan.gameObject, 0, 2);
        // This camera also carries the MainCamera tag but starts disabled, so the player's camera
        // stays the enabled main one.
        vulcan.VulcanCamera.tag = "MainCamera";
        Add<Camera>(vulcan.VulcanCamera).enabled = false;
        GameObject seat = Obj("VulcanGun_Point", vulcan.gameObject);
        // The seat is a trigger tagged "VulcanGun_Point", sized like the crouch point.
        seat.tag = "VulcanGun_Point";
        var seatBox = Add<Collider>(seat); seatBox.isTrigger = true; seatBox.size = new Vector3(1, 2, 1); seatBox.center = new Vector3(0, 1, 0);

        GameObject wall = Obj("LowWall", null, 0, 0, 8);
        // A low box, 3 wide, 1 high and half a unit deep, tagged "Vault_Front", 8 units ahead.
        wall.tag = "Vault_Front";
        var wallBox = Add<Collider>(wall); wallBox.size = new Vector3(3, 1, 0.5f); wallBox.center = new Vector3(0, 0.5f, 0);

        GameObject Explosive<T>(string name, string tag, float x, float z) where T : MonoBehaviour, new()
        {
            GameObject g = Obj(name, null, x, 0, z);
            g.tag = tag;
            Add<Collider>(g).center = new Vector3(0, 0.5f, 0);
            // Barrels and land mines each declare a public Explosion_Part field. Both share the
            // one explosion template.
            Set(Add<T>(g), "Explosion_Part", explosion);
            return g;
        }
        Explosive<BarrelManager>("Barrel", "Barrel_Exp", 2, 3);
        Explosive<LandMineManager>("LandMine", "LandMine_Exp", -2, 2);

        var soldier = Add<EnemyStatus>(Obj("Soldier", null, 0.6f, 0, 20));
        // Mesh 0 is visible and mesh 1, the aimed look, starts hidden. This is the order
        // ChangeMeshTo expects.
        soldier.Meshes = new[] { Obj("Mesh", soldier.gameObject), Hidden(Obj("MeshAimed", soldier.gameObject)) };
        void Part(string tag, float x, float y, float size)
        {
            GameObject part = Obj(tag, soldier.gameObject, x, y);
            // Each hit part is tagged with its own name. For example, the head is a 0.35 cube at
            // height 1.9.
            part.tag = tag;
            Add<Collider>(part).size = new Vector3(size, size, size);
        }
        Part("Enemy_Head", 0, 1.9f, 0.35f);
        Part("Enemy_Spine", 0, 1.4f, 0.6f);
        Part("Enemy_Hip", 0, 0.95f, 0.3f);
        Part("Enemy_LeftArm", -0.4f, 1.4f, 0.2f);
        Part("Enemy_RightArm", 0.4f, 1.4f, 0.2f);
        Part("Enemy_LeftLeg", -0.15f, 0.4f, 0.25f);
        Part("Enemy_RightLeg", 0.15f, 0.4f, 0.25f);

        var panzer = Add<PanzerManager>(Obj("Panzer", null, 0, 0, 40));
        GameObject hull = Obj("Hull", panzer.gameObject);
        hull.tag = "Panzer";
        // A 4×2.5×6 box centred at height 1.25 covers the hull from 0 to 2.5 high.
        var hullBox = Add<Collider>(hull); hullBox.size = new Vector3(4, 2.5f, 6); hullBox.center = new Vector3(0, 1.25f, 0);
        // The shell flies from the barrel at the player, 45 units out.
        var shell = Add<PanzerBullet>(Obj("PanzerShell", hull, 0, 1, -3.5f));
        // The shell starts 3.5 units toward -z, past the hull's half-length of 3, facing the
        // player near the origin.
        shell.BulletSpeed = 20; shell.BulletRange = 45; shell.Exp_Radius = 5; shell.Explosion_Part = explosion;
        Add<Collider>(shell.gameObject).size = new Vector3(0.3f, 0.3f, 0.3f);

        var truck = Add<VehicleAmmoManager>(Obj("GunTruck", null, -12, 0, 35));
        GameObject cargo = Obj("Cargo", truck.gameObject);
        // The ammo cargo is a child tagged "GunTruck_Ammo".
        cargo.tag = "GunTruck_Ammo";
        Add<Collider>(cargo).size = new Vector3(3, 3, 5);

        var drone = Add<DroneTest>(Obj("Drone", null, 20, 15, 60));
        // Setting tag on a component tags its whole object.
        drone.tag = "AirCraft";
        Add<Collider>(drone.gameObject);
        // The spawn point is a separate object at the drone's own starting position.
        drone.SpawnPoints = Obj("DroneSpawn", null, 20, 15, 60).transform;
        drone.Bomb = Prefab("Bomb"); drone.CrashParticle = crash; drone.Player = player;
        drone.Plane_Health = 100; drone.Bomb_Delay = 5; drone.Aircraft_Speed = 0.1f;

        // Two helicopters fly in late; the second, tagged "Drone", is the small one.
        GameObject Helicopter(string name, string tag, float x, float delay)
        {
            GameObject heli = Obj(name, null, x, 25, 80);
            heli.tag = tag;
            Add<Collider>(heli).size = new Vector3(3, 2, 6);
            var helicopter = Add<HelicopterManager>(heli);
            // The first curve rises from 0 to 1 at the midpoint and falls back to 0. The second
            // climbs from 0 to 0.5.
            Set(helicopter, "mAnimationCurves", new[] { new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0)), new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 0.5f)) });
            // Set reaches the Helicopter and mAnimationCurves fields even when they are not
            // public.
            Set(helicopter, "Helicopter", heli.transform);
            helicopter.HelicopterStartDelay = delay; helicopter.Helicopterspeed = 0.005f; helicopter.OffsetDistance = 25;
            helicopter.Player_Offset = 0.3f; helicopter.ShootHoverspeed = 1; helicopter.SideHoverMovementOffset = 6; helicopter.ForwardHoverMovementOffset = 2;
            helicopter.Bullet = Prefab("HeliBullet"); helicopter.Muzzle_Effect = Prefab("HeliMuzzle"); helicopter.CrashParticle = crash;
            // The two gun points sit 1 unit to either side of the helicopter.
            helicopter.Bullet_Pos1 = Obj("GunLeft", heli, -1); helicopter.Bullet_Pos2 = Obj("GunRight", heli, 1);
            Add<MapMarker>(heli);
            return heli;
        }
        // The first helicopter starts after 30 and is the only one with IgnoreCollision. The
        // second starts after 45.
        Add<IgnoreCollision>(Helicopter("Helicopter", "Helicopter", -30, 30));
        Helicopter("DroneCopter", "Drone", 30, 45);

        // The wave list holds only the soldier. EnemyStatus.ApplyDamage removes it on death, then
        // calls checkEnemies.
        Add<Level_Info>(Obj("Level_Info")).Enemies_in_Wave = new List<GameObject> { soldier.gameObject };

        var practice = Add<GrenadePT>(Obj("PracticeGrenade"));
        // The practice thrower shares the player's grenade template.
        practice.GrenadeObj = grenade;
    }
}
