/*
 * Plays the game scene through the static Engine and checks how zombies, civilians, police and
 * SWAT behave. Each test calls Play first, then places characters with Zombie or the base class's
 * Spawn, fakes contacts by dropping tagged trigger spheres with Hit, and advances time with
 * Engine.Run, Engine.Frame or RunWhile. The asserts then read the scripts' public fields, agents
 * and animators. Expected values are pinned by elapsed time, so timings and distances in the
 * scripts decide whether these tests pass.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class CharacterTests : World
{
    static readonly Vector3 Far = new Vector3(100, 0, 100);

    /// <summary>
    /// Copies the object in the first civilian's ZombieSwitch to the point and returns its
    /// ZOMBOII_Script, so a scene with a civilian must already be playing.
    /// </summary>
    static ZOMBOII_Script Zombie(Vector3 at) =>
        Object.Instantiate(Find<Civilian_Script>().ZombieSwitch, at, Quaternion.identity).GetComponent<ZOMBOII_Script>();

    /// <summary>
    /// Ends once the object converts to false, as a destroyed Unity object does, or after 500
    /// frames, so a character that never goes fails the asserts that follow instead of hanging.
    /// </summary>
    static void RunWhile(Object alive)
    {
        for (int i = 0; i < 500 && alive; i++) Engine.Frame();
    }

    [Fact]
    public void AZombieWandersFindsACivilianChasesAndBitesIt()
    {
        Play();
        var civilian = Find<Civilian_Script>();
        foreach (var other in Engine.All<Civilian_Script>().Skip(1)) other.gameObject.SetActive(false);
        var zombie = Zombie(new Vector3(0, 0, 30));
        Engine.Run(0.5f);
        // After half a second the zombie is still in State 0 and has walked from z 30 to about
        // 30.5.
        Assert.Equal(0, zombie.State);
        Assert.Equal(30.5f, zombie.transform.position.z, 1);
        Engine.Run(0.5f);
        Assert.Same(civilian.gameObject, zombie.TargetObj);
        Assert.Equal(3.5f, zombie.agent.speed);
        Engine.Run(6);
        Assert.True(civilian.IsDead);
        // Destroyed Unity objects equal null only through the overloaded ==, which Assert.Null
        // would miss, so == null is used here and below.
        Assert.True(zombie.TargetObj == null);
        Assert.False(zombie.TargetAquired);
        // A Civilian trigger 3 units away, set as target by hand, puts the zombie in State 2 after
        // one frame; moving it to 13 units away returns it to State 1 with its agent moving again.
        var next = zombie.TargetObj = Hit("Civilian", zombie.transform.position + new Vector3(3, 0, 0));
        Engine.Frame();
        Assert.Equal(2, zombie.State);
        next.transform.position += new Vector3(10, 0, 0);
        Engine.Frame();
        Assert.Equal(1, zombie.State);
        Assert.False(zombie.agent.isStopped);
    }

    [Fact]
    public void TheDetectionSphereGrowsToAHundredAndRedoTrigShrinksIt()
    {
        Play();
        var zombie = Zombie(Far);
        var sphere = zombie.TorsoChild.GetComponent<SphereCollider>();
        Engine.Run(1);
        // The radius reads 26 after one second but only 100 to 100.5 after five, so growth stops
        // near 100 instead of going on at that pace.
        Assert.Equal(26, sphere.radius, 0);
        Engine.Run(4);
        Assert.InRange(sphere.radius, 100, 100.5f);
        zombie.RedoTrig();
        Engine.Frame();
        Assert.Equal(1.5f, sphere.radius, 1);
    }

    [Fact]
    public void TwoCopBulletsKillAZombieItsCopDropsItAndItsPartsFallAndGo()
    {
        Play();
        var cop = Spawn<Cop_Script>(Far).GetComponent<Cop_Script>();
        var zombie = Zombie(Far + new Vector3(0, 0, 5));
        zombie.TorsoChild.SetActive(false);
        Engine.Run(0.5f);
        Assert.Same(zombie.gameObject, cop.Zomboiii);
        Engine.Run(1.5f);
        Assert.True(zombie.IsDead);
        Assert.True(cop.Zomboiii == null);
        // Parts point back to their zombie through ZomboActual; they are already off it, sinking
        // below y -0.1, and gone within five more seconds.
        var part = Engine.All<ZombiePart_Script>().First(p => p.ZomboActual == zombie.gameObject);
        Assert.Empty(zombie.transform.children);
        Assert.True(part.transform.position.y < -0.1f);
        Engine.Run(5);
        Assert.True(part == null);
        var other = Zombie(Far + new Vector3(20, 0, 0));
        // Two Bullet triggers landing in the same frame kill a fresh zombie, so each counts as its
        // own hit.
        Hit("Bullet", other.transform.position);
        Hit("Bullet", other.transform.position);
        Engine.Frame();
        Assert.True(other.IsDead);
    }

    [Fact]
    public void AShotCivilianDiesScoresAndLeavesAZombieWhereItStood()
    {
        Play();
        var civilian = Find<Civilian_Script>();
        Assert.Equal(1, civilian.agent.speed);
        Assert.Equal(civilian.PatrolPoint1.transform.position, civilian.agent.destination);
        Engine.Mouse = new Vector3(0, 8, 0);
        Engine.Keys.Add(KeyCode.Mouse0);
        Engine.Run(0.3f);
        Engine.Keys.Clear();
        Engine.Run(1);
        Assert.Equal(2, civilian.State);
        Assert.Equal(69, civilian.anim.GetInteger("State"));
        Assert.True(civilian.agent.isStopped);
        var stood = civilian.transform.position;
        // Once the civilian is gone the score is 2 and the single zombie stands exactly where the
        // stopped civilian stood.
        RunWhile(civilian);
        Assert.Equal(2, GM.gm.score);
        Assert.Equal(stood, Assert.Single(Engine.All<ZOMBOII_Script>()).transform.position);
    }

    [Fact]
    public void AZombieNearbyPanicsACivilianForTenSeconds()
    {
        Play();
        var civilian = Find<Civilian_Script>();
        // A Zombie trigger makes the civilian run at speed 3 to PanicPoint; it still panics after
        // 9 s and is calm at speed 1 by 11.5 s, so panic lasts about ten seconds.
        Hit("Zombie", civilian.transform.position);
        Engine.Frame();
        Assert.Equal(1, civilian.State);
        Assert.Equal(3, civilian.agent.speed);
        Assert.True(Vector3.Distance(civilian.PanicPoint.transform.position, civilian.agent.destination) < 0.1f);
        Engine.Run(9);
        Assert.Equal(1, civilian.State);
        Engine.Run(2.5f);
        Assert.Equal(0, civilian.State);
        Assert.Equal(1, civilian.agent.speed);
        Hit("Zombie", civilian.transform.position);
        Engine.Run(11.5f);
        Assert.Equal(0, civilian.State);
    }

    [Fact]
    public void ThePlayerPanicsCiviliansOnlyFromLevelFive()
    {
        Play();
        var civilian = Find<Civilian_Script>();
        // At the starting level a Player trigger leaves the civilian calm; it panics only once
        // level 5 is set.
        Hit("Player", civilian.transform.position);
        Engine.Frame();
        Assert.Equal(0, civilian.State);
        Find<PlayerLevelUpSystem>().level = 5;
        Hit("Player", civilian.transform.position);
        Engine.Frame();
        Assert.Equal(1, civilian.State);
    }

    [Fact]
    public void PoliceChaseThePlayerAndShootBulletsThatRememberThem()
    {
        Play();
        var health = Find<PlayerHealth>();
        health.regen = 0;
        Find<PlayerLevelUpSystem>().level = 5;
        Engine.Run(1.1f);
        var cop = Assert.Single(Engine.All<Cop_Script>());
        float start = Vector3.Distance(cop.transform.position, Player.transform.position);
        for (int i = 0; i < 500 && !cop.PlayerDetected; i++) Engine.Frame();
        Assert.True(Vector3.Distance(cop.transform.position, Player.transform.position) < start - 5);
        Engine.Run(1.5f);
        // After 1.5 s the cop stands in State 3, its bullet names it in TheParent, and health is
        // at most 80, at least one 20-point hit down from 100.
        Assert.Equal(3, cop.State);
        Assert.True(cop.agent.isStopped);
        Assert.Same(cop.transform, Find<NewBullet_Script>().TheParent);
        Assert.InRange(health.health, 1, 80);
    }

    [Theory]
    [InlineData("Police", 2, 69)]
    [InlineData("SWAT", 3, 2)]
    public void HitsKillAnOfficerWhoseZombieWakesWhereItStood(string name, int hits, int dead)
    {
        Play();
        var officer = Object.Instantiate(Engine.objects.First(g => g.name == name), Far, Quaternion.identity);
        // The two script types share member names but are read through dynamic, which binds IsDead
        // and ZombieSwitch at run time.
        dynamic script = name == "SWAT" ? officer.GetComponent<SWAT_Script>() : officer.GetComponent<Cop_Script>();
        for (int i = 0; i < hits; i++)
        {
            Assert.False(script.IsDead);
            Hit("Zbullet", Far);
            Engine.Frame();
        }
        Assert.True(script.IsDead);
        Engine.Frame();
        Assert.Equal(dead, officer.GetComponent<Animator>().GetInteger("State"));
        GameObject zombie = script.ZombieSwitch;
        var stood = officer.transform.position;
        RunWhile(officer);
        Assert.Equal(1, GM.gm.score);
        Assert.True(zombie.activeInHierarchy);
        Assert.True(Vector3.Distance(stood, zombie.transform.position) < 0.01f);
    }

    [Fact]
    public void AKillingBiteFreesTheZombieAndShrinksItsSphere()
    {
        Play();
        var cop = Spawn<Cop_Script>(Far).GetComponent<Cop_Script>();
        var zombie = Zombie(Far + new Vector3(0, 0, 20));
        zombie.TorsoChild.SetActive(false);
        zombie.TorsoChild.GetComponent<ZOMDetection_Script>().Radio = 50;
        zombie.TargetObj = cop.gameObject;
        // A ZBite parented to the zombie counts as its bite: the first leaves the cop alive and
        // targeted, the second kills it, clears TargetObj and drops Radio from 50 to 1.
        Hit("ZBite", Far).transform.parent = zombie.transform;
        Engine.Frame();
        Assert.False(cop.IsDead);
        Assert.Same(cop.gameObject, zombie.TargetObj);
        Hit("ZBite", Far).transform.parent = zombie.transform;
        Engine.Frame();
        Assert.True(cop.IsDead);
        Assert.True(zombie.TargetObj == null);
        Assert.Equal(1, zombie.TorsoChild.GetComponent<ZOMDetection_Script>().Radio);
    }

    [Fact]
    public void ACopShootsThePlayerBeforeAZombieAndDropsAZombieThatLeavesOrIsDestroyed()
    {
        Play();
        var cop = Spawn<Cop_Script>(Far).GetComponent<Cop_Script>();
        var zombie = Hit("Zombie", Far + new Vector3(3, 0, 0));
        Engine.Run(0.1f);
        Assert.Same(zombie, cop.Zomboiii);
        Assert.Equal(1, cop.State);
        Assert.True(cop.agent.isStopped);
        var player = Hit("Player", Far);
        Engine.Run(0.1f);
        Assert.Equal(3, cop.State);
        // Moving both triggers to (0, 0, 1), about 141 units from the cop, returns it to State 0
        // with Zomboiii cleared.
        player.transform.position = zombie.transform.position = Vector3.forward;
        Engine.Run(0.1f);
        Assert.Equal(0, cop.State);
        Assert.True(cop.Zomboiii == null);
        zombie = Hit("Zombie", Far);
        Engine.Frame();
        Assert.True(cop.ZomboPresent);
        Object.Destroy(zombie);
        Engine.Run(0.1f);
        Assert.False(cop.ZomboPresent);
    }

    [Fact]
    public void SwatChasesAndShootsThePlayerFromShootPosLoggingEachShot()
    {
        Play();
        var log = new StringWriter();
        // Standard error is captured so the shot message can be found in it.
        System.Console.SetError(log);
        var health = Find<PlayerHealth>();
        var swat = Spawn<SWAT_Script>(new Vector3(0, 0, -12)).GetComponent<SWAT_Script>();
        Engine.Run(2);
        Assert.True(swat.transform.position.z > -10);
        Assert.Equal(1, swat.State);
        Engine.Send(swat.gameObject, "ShootBullet");
        Assert.Equal(swat.ShootPos.transform.position, Engine.All<Bullet_Script>().Last().transform.position);
        Engine.Run(1);
        Assert.Contains("Swat SHot Fired", log.ToString());
        Assert.True(health.health < 100);
    }
}
