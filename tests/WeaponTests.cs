/*
 * Plays a level through the World helpers and checks shooting, damage, reloading, the crosshair
 * and health bar, and the helicopter, drone, Panzer shell and grenade. Each test starts with Play,
 * which loads the menu and the mission afresh, then changes scene objects before stepping time
 * with Engine.Frame or Engine.Run. The static Enemy, Gun and Heli properties look their objects up
 * again on each read, so they follow whatever the current level holds. InSights and LookDown move
 * a target or the view so that the next Fire lands on a chosen object.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static World;

public class WeaponTests
{
    /// <summary>
    /// Finds the soldier again on each read, so it works only while he is still in the scene.
    /// </summary>
    static EnemyStatus Enemy => Soldier.GetComponent<EnemyStatus>();
    static WeaponManger Gun => WeaponManger.myScript;

    /// <summary>Moves an object into the camera's line of fire, the soldier out of it.</summary>
    static void InSights(string name, float y, float z = 15)
    {
        // Parks the soldier at (30, 0, 20), away from the line of fire, so he does not block the
        // shot.
        Soldier.transform.position = new Vector3(30, 0, 20);
        // Callers pass 1.91 minus a height per target, e.g. 1.91 - 1.25 = 0.66 for the Panzer.
        Find(name).transform.position = new Vector3(0.6f, y, z);
    }

    [Fact]
    public void L6_HoldingFireShootsTheSoldierInTheHeadAndKillsHim()
    {
        Play();
        // A 0.1 s hold fires one bullet, which leaves 10 health at a 0.1 fill, so the bar is
        // scaled to 100; the hit also alerts the level.
        Fire(0.1f);
        Assert.Equal(1, GameManager.myScript.ShootedBulletCount);
        Assert.Equal(10, Enemy.CurrentHealth);
        Assert.Equal(0.1f, EnemyHealthBar.myScript.HealthBar.fillAmount, 3);
        Assert.True(Level_Info.myScript.Is_EnemiesAlert);
        Assert.NotNull(Find("Blood0(Clone)"));
        // The longer hold lands the killing headshot, and the kill takes him out of the wave list.
        Fire(0.25f);
        Assert.Equal((1, 1), (GameManager.myScript.TotalKills, GameManager.myScript.HeadShotCount));
        Assert.Empty(Level_Info.myScript.Enemies_in_Wave);
        // Shooting the body on lowers health to -80 but adds no second kill.
        Fire(0.5f);
        Assert.Equal((-80f, 1), (Enemy.CurrentHealth, GameManager.myScript.TotalKills));
        // The body stays for a while after the kill and is gone after 3 seconds.
        Engine.Run(3);
        Assert.Null(Soldier);
        NoErrors();
    }

    [Fact]
    public void L6_ALimbHitIsNoHeadshot()
    {
        Play();
        // At y 0.51 the shot strikes a limb rather than the head, so the kill counts no headshot.
        Soldier.transform.position = new Vector3(0.6f, 0.51f, 20);
        Fire(0.45f);
        Assert.Equal(1, GameManager.myScript.TotalKills);
        Assert.Equal(0, GameManager.myScript.HeadShotCount);
        Assert.Equal(-20, Enemy.CurrentHealth);
        Assert.NotNull(Find("Blood5(Clone)"));
    }

    [Fact]
    public void L6_TheMagazinesLastShotReloadsAndFiringResumesIfStillHeld()
    {
        Play();
        // One frame runs before the soldier is hidden, and with him gone the shots fly on to the
        // Panzer.
        Engine.Frame();
        Soldier.SetActive(false);
        // A 3-round magazine empties within 0.4 s, which forces a reload.
        Gun.MagazineSize = 3;
        PlayAreaManager.myScript.BtnFire_Call();
        Engine.Run(0.4f);
        Assert.Equal(TPS_Controls.PlayerStates.Reloading, TPS_Controls.myScript.PlayerState);
        Assert.True(Anim.GetBool("Is_Reload"));
        Assert.False(PlayAreaManager.myScript.Is_OnFireButton);
        Assert.Equal(3, GameManager.myScript.ShootedBulletCount);
        // The three shots all hit the Panzer, which is left with 40 health.
        Assert.Equal(40, Find("Panzer").GetComponent<PanzerManager>().Panzer_Health);
        Assert.NotNull(Find("BulletLine(Clone)"));
        // Once the reload ends, the still-held button makes firing resume, so more than 3 shots
        // are counted.
        Engine.Run(1);
        Assert.False(Anim.GetBool("Is_Reload"));
        Assert.True(PlayAreaManager.myScript.Is_OnFireButton);
        Assert.True(GameManager.myScript.ShootedBulletCount > 3);
        PlayAreaManager.myScript.BtnFire_CallOut();
        // After the button is released, no more shots are added while time runs on.
        Engine.Run(1.5f);
        Assert.False(PlayAreaManager.myScript.Is_OnFireButton);
        int shots = GameManager.myScript.ShootedBulletCount;
        Engine.Run(1.5f);
        Assert.Equal(shots, GameManager.myScript.ShootedBulletCount);
    }

    [Fact]
    public void L6_CrouchedShotsReloadCrouched()
    {
        Play();
        Soldier.SetActive(false);
        // At x -4 the character crouches, as the CrouchFiring state asserted below shows.
        Character.position = new Vector3(-4, 0, 0);
        Engine.Run(0.2f);
        Gun.MagazineSize = 2;
        PlayAreaManager.myScript.BtnFire_Call();
        Assert.Equal(TPS_Controls.PlayerStates.CrouchFiring, TPS_Controls.myScript.PlayerState);
        Engine.Run(1);
        Assert.Equal(TPS_Controls.PlayerStates.CrouchReloading, TPS_Controls.myScript.PlayerState);
        PlayAreaManager.myScript.BtnFire_CallOut();
        Engine.Run(1);
        Assert.Equal(TPS_Controls.PlayerStates.Crouch, TPS_Controls.myScript.PlayerState);
        Assert.False(PlayAreaManager.myScript.Is_OnFireButton);
    }

    /// <summary>
    /// Each y is subtracted from 1.91 to give the target's height in InSights; the aircraft use 0
    /// and sit at 1.91.
    /// </summary>
    [Theory]
    [InlineData("Panzer", 1.25f)]
    [InlineData("GunTruck", 1.5f)]
    [InlineData("Drone", 0)]
    [InlineData("Helicopter", 0)]
    [InlineData("DroneCopter", 0)]
    [InlineData("Hull", 1.25f)]
    [InlineData("Cargo", 1.5f)]
    public void L6_VehiclesAndAircraftTakeDamage(string target, float y)
    {
        Play();
        // Huge start delays keep both helicopters in place for the whole test.
        Find("Helicopter").GetComponent<HelicopterManager>().HelicopterStartDelay = 1000;
        Find("DroneCopter").GetComponent<HelicopterManager>().HelicopterStartDelay = 1000;
        Engine.Frame();
        // CancelInvoke stops every pending Invoke on the drone's script, so it stays in the
        // sights.
        Find("Drone").GetComponent<DroneTest>().CancelInvoke();
        InSights(target, 1.91f - y);
        // A vehicle whose health script sits on the hit collider itself.
        if (target == "Hull") Find(target).AddComponent<PanzerManager>();
        // Like the Hull, the Cargo gets its own health script on the hit object.
        if (target == "Cargo") Find(target).AddComponent<VehicleAmmoManager>();
        Fire(0.1f);
        Transform vehicle = Find(target).transform;
        // Each kind keeps its health in a different field, and the Helicopter and the DroneCopter
        // share HelicopterManager.
        float health = target switch
        {
            "Panzer" or "Hull" => vehicle.GetComponent<PanzerManager>().Panzer_Health,
            "GunTruck" or "Cargo" => vehicle.GetComponent<VehicleAmmoManager>().Vehicle_Health,
            "Drone" => vehicle.GetComponent<DroneTest>().Plane_Health,
            _ => vehicle.GetComponent<HelicopterManager>().HelicopterHealth,
        };
        // One shot deals 20 of 100 health, which shows as a 0.8 fill.
        Assert.Equal(80, health);
        Assert.Equal(0.8f, EnemyHealthBar.myScript.HealthBar.fillAmount, 3);
        // Exactly one iron impact must hang under the hit vehicle's hierarchy.
        Assert.Single(Engine.Find<Transform>(), t => t.name == "Impact_Iron(Clone)" && t.parent.root == vehicle.root);
    }

    [Fact]
    public void L6_ExplosivesGoOffAndSurfacesTakeImpacts()
    {
        Play();
        // A barrel at y 1.41 is shot, and it is replaced by an explosion.
        InSights("Barrel", 1.41f);
        Fire(0.1f);
        Assert.Null(Find("Barrel"));
        Assert.NotNull(Find("Explosion(Clone)"));
        // With the soldier and the Panzer out of the way and the view pitched down, the next shot
        // lands on the road.
        Soldier.SetActive(false);
        Find("Panzer").SetActive(false);
        LookDown();
        Fire(0.1f);
        // The concrete impact is parented to the road it struck.
        Assert.Same(Find("Road").transform, Find("Impact_Concrete(Clone)").transform.parent);
    }

    [Fact]
    public void L7_AimingAtTheSoldierTurnsTheCrosshairRedAndShowsHisBar()
    {
        Play();
        // Aiming at the soldier for 0.1 s, without firing, is enough for the crosshair and bar to
        // react.
        Engine.Run(0.1f);
        Assert.Equal(Color.red, Crosshair.myScript.GetComponent<Image>().color);
        // While he is targeted, mesh 1 shows and mesh 0 hides, and they swap back once the aim
        // leaves him.
        Assert.True(Enemy.Meshes[1].activeSelf);
        Assert.False(Enemy.Meshes[0].activeSelf);
        Assert.True(EnemyHealthBar.myScript.HealthBarBG.enabled);
        Assert.Equal(1, EnemyHealthBar.myScript.HealthBar.fillAmount);
        // Moving the soldier aside and hiding the Panzer leaves nothing targetable in the line of
        // sight.
        Soldier.transform.position = new Vector3(30, 0, 20);
        Find("Panzer").SetActive(false);
        Engine.Run(0.1f);
        Assert.Equal(Color.white, Crosshair.myScript.GetComponent<Image>().color);
        Assert.True(Enemy.Meshes[0].activeSelf);
        Assert.False(EnemyHealthBar.myScript.HealthBarBG.enabled);
    }

    [Fact]
    public void L7_TheBarHidesAtZeroAndOnAPlainSurface()
    {
        Play();
        // A 0.25 s burst kills the soldier, and a bar at zero is hidden.
        Fire(0.25f);
        Assert.False(EnemyHealthBar.myScript.HealthBarBG.enabled);
        Soldier.SetActive(false);
        Engine.Frame();
        // With the soldier hidden, the Panzer behind him still turns the crosshair red.
        Assert.Equal(Color.red, Crosshair.myScript.GetComponent<Image>().color);
        Find("Panzer").SetActive(false);
        LookDown();
        Assert.Equal(Color.white, Crosshair.myScript.GetComponent<Image>().color);
        Assert.False(EnemyHealthBar.myScript.HealthBarBG.enabled);
    }

    static void LookDown()
    {
        // Pitches the view down with one frame of strong downward mouse input, then zero so it
        // stops turning.
        Input.SetAxis("Mouse Y", -20);
        Engine.Frame();
        Input.SetAxis("Mouse Y", 0);
        Engine.Frame();
    }

    static HelicopterManager Heli => Find("Helicopter").GetComponent<HelicopterManager>();

    [Fact]
    public void L15_TheHelicopterFliesInHoversAndShootsThePlayer()
    {
        Play();
        // A fixed seed makes the helicopter's random choices repeatable.
        Random.InitState(3);
        Soldier.SetActive(false);
        Heli.HelicopterStartDelay = 0.1f;
        Heli.Player_Offset = 0;
        Vector3 start = Heli.transform.position;
        // After 2 s it is shooting and has moved closer to the world origin.
        Engine.Run(2);
        Assert.True(Heli.IsHelicopterShooting);
        Assert.True(Vector3.Distance(Heli.transform.position, Vector3.zero) < Vector3.Distance(start, Vector3.zero));
        while (Heli.IsHelicopterShooting) Engine.Frame();
        // Once it stops shooting, it must hover within OffsetDistance + 1 of the origin.
        Assert.True(Vector3.Distance(Heli.transform.position, Vector3.zero) <= Heli.OffsetDistance + 1);
        int health = PlayerManager.myScript.PlayerHealth;
        Engine.Run(1.05f);
        // In about a second one hit costs the player 15 or 25 health and plays one of two hit
        // animations.
        Assert.Contains(health - PlayerManager.myScript.PlayerHealth, new[] { 15, 25 });
        Assert.True(Anim.GetBool("Is_Hit1") || Anim.GetBool("Is_Hit2"));
    }

    [Fact]
    public void L15_TheHelicopterHoversAtOnceWhenThePlayerIsNear()
    {
        Play();
        Heli.HelicopterStartDelay = 0.1f;
        // A huge OffsetDistance makes the player count as near at once, so the helicopter hovers
        // without shooting.
        Heli.OffsetDistance = 1000;
        Engine.Run(0.2f);
        Assert.False(Heli.IsHelicopterShooting);
    }

    [Fact]
    public void L15_AShotDownHelicopterCrashesLeavesTheWaveAndBursts()
    {
        Play();
        Heli.HelicopterStartDelay = 1000;
        // It is added to the wave by hand so the test can see the kill remove it.
        Level_Info.myScript.Enemies_in_Wave.Add(Heli.gameObject);
        InSights("Helicopter", 1.91f);
        Heli.transform.position = new Vector3(0.6f, 1.91f, 15);
        Fire(0.5f);
        // A downed helicopter gains a Rigidbody to fall, and its map marker turns inactive.
        Assert.NotNull(Heli.GetComponent<Rigidbody>());
        Assert.False(Heli.GetComponent<MapMarker>().isActive);
        Assert.DoesNotContain(Heli.gameObject, Level_Info.myScript.Enemies_in_Wave);
        // The wreck is destroyed within 1.5 s.
        Engine.Run(1.5f);
        Assert.Null(Find("Helicopter"));
    }

    [Fact]
    public void L16_TheDroneMakesItsPassReturnsAfter10sAndDropsBombs()
    {
        Play();
        var drone = Find("Drone").GetComponent<DroneTest>();
        // By 5.1 s one bomb has dropped and the drone is over 30 units from its spawn point.
        Engine.Run(5.1f);
        Assert.Equal(1, Engine.Find<Transform>().Count(t => t.name == "Bomb(Clone)"));
        Assert.True(Vector3.Distance(drone.transform.position, drone.SpawnPoints.position) > 30);
        // By 10.15 s it is back within 1 unit of the spawn point and has dropped a second bomb.
        Engine.Run(5.05f);
        Assert.True(Vector3.Distance(drone.transform.position, drone.SpawnPoints.position) < 1);
        Assert.Equal(2, Engine.Find<Transform>().Count(t => t.name == "Bomb(Clone)"));
    }

    [Fact]
    public void L16_TheDroneCrashesWhenShotDownOrOnKeyA()
    {
        Play();
        Engine.Frame();
        var drone = Find("Drone").GetComponent<DroneTest>();
        // 60 damage is not fatal, so there is no Rigidbody yet, and the next 40 makes 100 and
        // brings the crash.
        drone.ApplyDamage(60);
        Assert.Null(drone.GetComponent<Rigidbody>());
        drone.ApplyDamage(40);
        Assert.NotNull(drone.GetComponent<Rigidbody>());
        Engine.Run(5.1f);
        Assert.Null(Find("Drone"));
        // Each Play restarts the world, so each part gets a fresh drone.
        Play();
        drone = Find("Drone").GetComponent<DroneTest>();
        // Shot down during its pass at 6 s, the drone falls below ground within 4.2 s.
        Engine.Run(6);
        drone.ApplyDamage(100);
        Engine.Run(4.2f);
        Assert.True(drone.transform.position.y < 0);
        Play();
        Engine.Frame();
        // The A key alone also crashes the drone.
        Input.PressKey(KeyCode.A);
        Engine.Frame();
        Assert.NotNull(Find("Drone").GetComponent<Rigidbody>());
    }

    [Fact]
    public void L17_ThePanzerShellExplodesOnThePlayerAndSetsOffExplosives()
    {
        Play();
        Engine.Frame();
        var shell = Find("PanzerShell").GetComponent<PanzerBullet>();
        // Within 2.5 s the shell reaches the player and is destroyed.
        Engine.Run(2.5f);
        Assert.Null(Find("PanzerShell"));
        Assert.InRange(shell.DistanceFromPlayer, 0, 1);
        // Damage is (5 - distance) * 20, truncated, e.g. a distance of 0.3 costs 94 and leaves 6
        // health.
        Assert.Equal(100 - (int)((5 - shell.DistanceFromPlayer) * 20), PlayerManager.myScript.PlayerHealth);
        Assert.Null(Find("Barrel"));
        Assert.Null(Find("LandMine"));
        // The blast sets off the barrel and the landmine, making three explosions.
        Assert.Equal(3, Engine.Find<Transform>().Count(t => t.name == "Explosion(Clone)"));
    }

    [Fact]
    public void L18_ThePracticeGrenadeIsThrownOnStart()
    {
        Play();
        Engine.Frame();
        Rigidbody grenade = Find("Grenade(Clone)").GetComponent<Rigidbody>();
        // The grenade leaves at 500 / 60, about 8.33 along z, and rises in front of the origin.
        Assert.Equal(500 / 60f, grenade.velocity.z, 3);
        Assert.True(grenade.velocity.y > 0 && grenade.transform.position.z > 0);
    }

    [Fact]
    public void L19_TheHelicopterNeverCollidesWithThePlayer()
    {
        Play();
        Heli.HelicopterStartDelay = 1000;
        Engine.Frame();
        // Moving it to (0, 1, 0) must not destroy it within 2 s.
        Heli.transform.position = new Vector3(0, 1, 0);
        Engine.Run(2);
        Assert.NotNull(Find("Helicopter"));
    }
}
