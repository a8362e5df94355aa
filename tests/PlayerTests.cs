/*
 * Plays a level through the World helpers and checks the third-person controller. It covers axis
 * and joystick movement, camera tilt, vaulting, cover, the mounted gun, gun selection, throwables
 * and the level 1 tutorial. Each test starts a level with Play, optionally by number, then feeds
 * input through Input.SetAxis or touch controls. It advances simulated time and asserts state on
 * TPS_Controls, the animator and the managers' myScript instances. Tests place the character at
 * fixed spots first, such as x -4 for cover and x 4 for the gun point.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static World;

public class PlayerTests
{
    /// <summary>
    /// Shorthand for the current controller; being a property, it is read anew on each use and so
    /// follows scene reloads.
    /// </summary>
    static TPS_Controls Tps => TPS_Controls.myScript;
    /// <summary>
    /// Sets an axis and runs time with it held. The value stays set afterwards, so tests release an
    /// axis with a zero hold, sometimes of zero seconds.
    /// </summary>
    static void Hold(string axis, float value, float seconds) { Input.SetAxis(axis, value); Engine.Run(seconds); }

    [Fact]
    public void L1_TheAxesWalkRunAndWalkBackAndNoInputIdles()
    {
        Play();
        Engine.Frame();
        // Half forward walks about 2 units in 1 s with InputMagnitude 0.6. Full forward runs,
        // adding about 4 in the next second at 0.8. Full back then moves only 2 back, from 6 to 4.
        Hold("Vertical", 0.5f, 1);
        Assert.Equal(TPS_Controls.PlayerStates.Walking, Tps.PlayerState);
        Assert.Equal(2, Character.position.z, 1);
        Assert.Equal(0.6f, Anim.GetFloat("InputMagnitude"));
        Hold("Vertical", 1, 1);
        Assert.Equal(TPS_Controls.PlayerStates.Running, Tps.PlayerState);
        Assert.Equal(0.8f, Anim.GetFloat("InputMagnitude"));
        Assert.Equal(6, Character.position.z, 1);
        Hold("Vertical", -1, 1);
        Assert.Equal(4, Character.position.z, 1);
        Assert.Equal(0, Tps.CameraEffectValue_Z);
        Hold("Vertical", 0, 0.1f);
        Assert.Equal(TPS_Controls.PlayerStates.Idle, Tps.PlayerState);
        Assert.Equal(0, Anim.GetFloat("InputMagnitude"));
        NoErrors();
    }

    [Fact]
    public void L1_OnAndroidTheMovementJoystickMovesTheCharacter()
    {
        Play();
        // On Android, movement comes from the touch joystick: a touch runs 4 units in 1 s. After
        // release, a held keyboard axis no longer moves the character.
        Application.platform = RuntimePlatform.Android;
        Engine.Frame();
        Tps.Move_JoyStick.GetComponent<TouchControlsKit.TCKJoystick>().Touch(new Vector2(150, 400));
        Engine.Run(1);
        Assert.Equal(TPS_Controls.PlayerStates.Running, Tps.PlayerState);
        Assert.Equal(4, Character.position.z, 1);
        Input.SetAxis("Vertical", 1);
        Tps.Move_JoyStick.GetComponent<TouchControlsKit.TCKJoystick>().Release();
        Engine.Run(1);
        Assert.Equal(4, Character.position.z, 1);
    }

    [Fact]
    public void L1_TheCameraAndAimFollowAndNothingMovesOnceTheLevelIsOver()
    {
        Play();
        // A large downward mouse input is expected to stop at a tilt of 75, shown as -75 on the
        // vertical aim parameter.
        Hold("Mouse Y", -100, 0.1f);
        Assert.Equal(75, Tps.PlayerCamera.GetComponentInParent<FreeCameraLook>().tiltAngle);
        Assert.Equal(-75, Anim.GetFloat("AimInput_V"));
        Hold("Mouse Y", 0, 0);
        // Three seconds of slow backward walking should leave the camera pivot's local z between 0
        // and 0.01.
        Hold("Vertical", -0.5f, 3);
        Assert.InRange(Tps.CameraPivot.transform.localPosition.z, 0, 0.01f);
        // In the At_LC game state a full forward input is expected to leave the character where it
        // was.
        GameManager.myScript.CurrentGameState = GameManager.GameStates.At_LC;
        float z = Character.position.z;
        Hold("Vertical", 1, 1);
        Assert.Equal(z, Character.position.z);
    }

    [Fact]
    public void L2_PushingIntoTheLowWallVaultsOverIt()
    {
        Play();
        // From z 7 a short forward push starts a vault in the Jumping state, with the collider
        // parented to the spine bone. When the vault ends, the collider returns to the character
        // at its position, now between z 8 and 9.
        Character.position = new Vector3(0, 0, 7);
        Hold("Vertical", 0.5f, 0.3f);
        Assert.True(Anim.GetBool("IsVault"));
        Assert.Equal(TPS_Controls.PlayerStates.Jumping, Tps.PlayerState);
        Assert.Same(Tps.SpineBone.transform, Tps.CharCollider.transform.parent);
        Hold("Vertical", 0, 1);
        Assert.False(Anim.GetBool("IsVault"));
        Assert.Same(Character, Tps.CharCollider.transform.parent);
        Assert.Equal(Character.position, Tps.CharCollider.transform.position);
        Assert.InRange(Character.position.z, 8, 9);
    }

    [Fact]
    public void L2_AVaultStartsOnlyWhenPushingIntoTheObstacle()
    {
        Play();
        // Standing at 7.5 with no input must start neither vault. Pushing back from 9 must choose
        // only the backward vault.
        Character.position = new Vector3(0, 0, 7.5f);
        Engine.Run(0.2f);
        Assert.False(Anim.GetBool("IsVault") || Anim.GetBool("IsVault_Back"));
        Character.position = new Vector3(0, 0, 9);
        Engine.Frame();
        Hold("Vertical", -0.5f, 0.3f);
        Assert.True(Anim.GetBool("IsVault_Back"));
        Assert.False(Anim.GetBool("IsVault"));
    }

    [Fact]
    public void L3_StandingStillOnCoverCrouchesAndPushingForwardLeavesAfterASecond()
    {
        Play();
        // Standing still at x -4 snaps to z 0 and crouches, with a field of view of 30 and the
        // stand-up button shown in place of the movement joystick. A 0.3 s forward push does not
        // leave cover, but a further 1 s does, and the view returns to 45 within 0.5 s more.
        Character.position = new Vector3(-4, 0, 0.2f);
        Engine.Run(0.6f);
        Assert.Equal(TPS_Controls.PlayerStates.Crouch, Tps.PlayerState);
        Assert.True(Anim.GetBool("Is_Crouch"));
        Assert.Equal(30, Tps.PlayerCamera.GetComponent<Camera>().fieldOfView);
        Assert.True(PlayAreaManager.myScript.Btn_PlayerUp.activeSelf);
        Assert.False(PlayAreaManager.myScript.JoyStick_Movement.activeSelf);
        Assert.Equal(new Vector3(-4, 0, 0), Character.position);
        Hold("Vertical", 0.5f, 0.3f);
        Assert.Equal(TPS_Controls.PlayerStates.Crouch, Tps.PlayerState);
        Hold("Vertical", 0.5f, 1);
        Assert.False(Anim.GetBool("Is_Crouch"));
        Assert.False(PlayAreaManager.myScript.Btn_PlayerUp.activeSelf);
        Assert.True(PlayAreaManager.myScript.JoyStick_Movement.activeSelf);
        Assert.InRange(Character.position.z, 0.5f, 2);
        Engine.Run(0.5f);
        Assert.Equal(45, Tps.PlayerCamera.GetComponent<Camera>().fieldOfView);
    }

    [Fact]
    public void L4_StandingStillOnTheGunPointMountsItAndPushingBackLeaves()
    {
        Play();
        // Standing at x 4 for 0.2 s mounts the gun: its camera becomes main and the player's
        // camera, first gun and both meshes are off. Pushing back must last longer than 0.3 s
        // before all of this is restored.
        Character.position = new Vector3(4, 0, 0);
        Engine.Run(0.2f);
        Assert.True(VulcanManager.myScript.Is_VulcanActive);
        Assert.False(Tps.PlayerCamera.GetComponent<Camera>().enabled);
        Assert.Same(VulcanManager.myScript.VulcanCamera.GetComponent<Camera>(), Camera.main);
        Assert.False(Tps.Guns[0].activeSelf);
        Assert.False(Tps.PlayerMesh[0].GetComponent<SkinnedMeshRenderer>().enabled || Tps.PlayerMesh[1].GetComponent<MeshRenderer>().enabled);
        Hold("Vertical", -0.5f, 0.3f);
        Assert.True(VulcanManager.myScript.Is_VulcanActive);
        Hold("Vertical", -0.5f, 1);
        Assert.False(VulcanManager.myScript.Is_VulcanActive);
        Assert.Same(Tps.PlayerCamera.GetComponent<Camera>(), Camera.main);
        Assert.True(Tps.Guns[0].activeSelf);
        Assert.True(Tps.PlayerMesh[0].GetComponent<SkinnedMeshRenderer>().enabled && Tps.PlayerMesh[1].GetComponent<MeshRenderer>().enabled);
    }

    [Fact]
    public void L5_ASniperLevelTakesTheSniperPoolAndZooms()
    {
        // Level 5 is a sniper level. Guns[0] is the first sniper gun, is active and owns the
        // WeaponManger instance, reload and fire joystick stay hidden, and the reload ring is
        // full.
        Play(5);
        Engine.Frame();
        Assert.Same(Tps.SniperGuns[0], Tps.Guns[0]);
        Assert.True(Tps.Guns[0].activeSelf);
        Assert.Same(Tps.Guns[0].GetComponent<WeaponManger>(), WeaponManger.myScript);
        Assert.True(PlayAreaManager.myScript.Btn_Sniper.activeSelf);
        Assert.False(PlayAreaManager.myScript.Btn_Reload.activeSelf || PlayAreaManager.myScript.JoyStick_Fire.activeSelf);
        Assert.Equal(1, PlayAreaManager.myScript.ReloadRing.fillAmount);
        // Scoping in sets the view to 5 and swipe sensitivity to 0.5, and shows the scope and fire
        // joystick while hiding the grenade button and movement joystick. Scoping out restores 60
        // and 2.
        Tps.SniperCall_In();
        Assert.Equal((5f, 0.5f), (Tps.PlayerCamera.GetComponent<Camera>().fieldOfView, Tps.SwipeJoyStick.GetComponent<TouchControlsKit.TCKTouchpad>().sensitivity));
        Assert.True(PlayAreaManager.myScript.SniperScope.activeSelf && PlayAreaManager.myScript.JoyStick_Fire.activeSelf);
        Assert.False(PlayAreaManager.myScript.Btn_Grenade.activeSelf || PlayAreaManager.myScript.JoyStick_Movement.activeSelf);
        Tps.SniperCall_Out();
        Assert.Equal((60f, 2f), (Tps.PlayerCamera.GetComponent<Camera>().fieldOfView, Tps.SwipeJoyStick.GetComponent<TouchControlsKit.TCKTouchpad>().sensitivity));
        Assert.False(PlayAreaManager.myScript.SniperScope.activeSelf);
        NoErrors();
    }

    [Fact]
    public void L5_AnAssaultLevelSwitchesOnTheSavedGunOnly()
    {
        Play(2);
        // The saved gun number is 1-based: 3 switches on Guns[2] and leaves the first two off. The
        // scene is reloaded so the new setting is read.
        PlayerPrefs.SetInt(MyGamePrefs.SelectedGun, 3);
        Engine.Load("1_AbandonedCity");
        Engine.Frame();
        Assert.Same(Tps.AssaultGuns[2], Tps.Guns[2]);
        Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(Tps.Guns[0..3], g => g.activeSelf));
        Assert.False(PlayAreaManager.myScript.Btn_Sniper.activeSelf);
    }

    [Fact]
    public void L8_ThrowsTakeOneFromTheFirstRunStockAndNoneLeftThrowsNothing()
    {
        Play();
        Engine.Frame();
        // Both throwable counts start at 3. GrenadeCall_In(1) throws a grenade and
        // GrenadeCall_In(2) a fire bottle.
        Assert.Equal(("3", "3"), (GameManager.myScript.Text_Grenade.text, GameManager.myScript.Text_FireBottle.text));
        Tps.GrenadeCall_In(1);
        Engine.Frame();
        Assert.Equal("2", GameManager.myScript.Text_Grenade.text);
        Assert.True(Anim.GetBool("Is_Grenade"));
        Assert.Equal(TPS_Controls.PlayerStates.GrenadeThorwing, Tps.PlayerState);
        // The last rigidbody found with the grenade clone name is expected at x 0.4, moving
        // forward and upward.
        Rigidbody thrown = Engine.Find<Rigidbody>().FindLast(b => b.name == "Grenade(Clone)");
        Assert.Equal(0.4f, thrown.transform.position.x, 3);
        Assert.True(thrown.velocity.z > 8 && thrown.velocity.y > 3);
        Engine.Run(1.3f);
        Assert.Equal(TPS_Controls.PlayerStates.Idle, Tps.PlayerState);
        Assert.False(Anim.GetBool("Is_Grenade"));
        // Four fire bottle throws against a stock of 3 leave exactly three clones and a count of
        // 0, so the fourth throws nothing.
        for (int i = 0; i < 4; i++)
        {
            Tps.GrenadeCall_In(2);
            Engine.Run(1.3f);
        }
        Assert.Equal(3, Engine.Find<Transform>().Count(t => t.name == "FireBottle(Clone)"));
        Assert.Equal("0", GameManager.myScript.Text_FireBottle.text);
    }

    [Fact]
    public void L8_ACrouchedThrowReturnsToCover()
    {
        Play();
        Character.position = new Vector3(-4, 0, 0);
        Engine.Run(0.2f);
        // A throw from cover returns to the crouch state within 1.1 s, with horizontal aim at 45.
        Tps.GrenadeCall_In(1);
        Engine.Run(1.1f);
        Assert.Equal(TPS_Controls.PlayerStates.Crouch, Tps.PlayerState);
        Assert.Equal(45, Anim.GetFloat("AimInput_H"));
    }

    [Fact]
    public void L10_TheTutorialRunsOnLevel1StepByStep()
    {
        // Level 1 starts with only the swipe help and touch pad, and each step hides its help and
        // reveals the next control. Swiping shows the move joystick, moving shows the crouch help,
        // and cover shows fire, reload and screen fire. Firing ends the fire help.
        Play(1);
        Engine.Frame();
        var help = HelpManager.myScript;
        var controls = PlayAreaManager.myScript;
        Assert.True(help.Is_HelpNeed && help.SwipeToRotateHelpObj.activeSelf && controls.TouchPad.activeSelf && help.ColliderObj.activeSelf);
        Assert.False(controls.JoyStick_Movement.activeSelf || controls.Btn_ScreenFire.activeSelf);
        help.HideHelp_SwipeRotate();
        Assert.True(help.MoveJoyHelpObj.activeSelf && controls.JoyStick_Movement.activeSelf);
        Assert.False(help.SwipeToRotateHelpObj.activeSelf);
        Hold("Vertical", 0.3f, 0.1f);
        Assert.False(help.MoveJoyHelpObj.activeSelf);
        Assert.True(help.CrouchHelpObj.activeSelf);
        Hold("Vertical", 0, 0);
        Character.position = new Vector3(-4, 0, 0);
        Engine.Run(0.2f);
        Assert.False(help.CrouchHelpObj.activeSelf || help.ColliderObj.activeSelf);
        Assert.True(help.FireHelpObj.activeSelf && controls.JoyStick_Fire.activeSelf && controls.Btn_ScreenFire.activeSelf && controls.Btn_Reload.activeSelf);
        Fire(0.1f);
        Assert.False(help.FireHelpObj.activeSelf || help.Is_FireHelp);
    }

    [Fact]
    public void L10_OtherLevelsHaveNoTutorial()
    {
        // Other levels start with no tutorial and show the movement joystick from the start.
        Play(2);
        Engine.Frame();
        Assert.False(HelpManager.myScript.Is_HelpNeed || HelpManager.myScript.SwipeToRotateHelpObj.activeSelf || HelpManager.myScript.ColliderObj.activeSelf);
        Assert.True(PlayAreaManager.myScript.JoyStick_Movement.activeSelf);
    }
}
