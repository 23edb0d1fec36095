/*
 * Checks the player's health, regen, abilities, shooting, movement and aiming in the game scene.
 * Keys are held through Engine.Keys or tapped with Press, which spends two frames, and the mouse
 * point is set through Engine.Mouse.
 */
using System;
using UnityEngine;
using Xunit;

public class PlayerTests : World
{
    [Fact]
    public void ABulletTakesTwentyAndGoesOtherTagsDoNothing()
    {
        Play();
        var health = Find<PlayerHealth>();
        var bullet = Hit("Bullet", Player.transform.position);
        // One 20-point Bullet takes health from 100 to 80; the Zbullet trigger is left alone.
        var other = Hit("Zbullet", Player.transform.position);
        Engine.Frame();
        Assert.Equal(80, health.health);
        Assert.True(bullet == null);
        Assert.False(other == null);
    }

    [Fact]
    public void RegenIsAddedEachFrameFromLevelFiveWhileHealthIsAtMostHundred()
    {
        Play();
        var health = Find<PlayerHealth>();
        health.health = 50;
        Engine.Frame();
        Assert.Equal(50, health.health);
        Find<PlayerLevelUpSystem>().level = 5;
        Engine.Frame();
        Assert.Equal(51, health.health);
        // Health at exactly 100 still gains regen, reaching 101, so the limit is checked before
        // adding.
        health.health = 100;
        Engine.Run(0.1f);
        Assert.Equal(101, health.health);
    }

    [Fact]
    public void TrapNeedsLevelSevenAndWaitsForItsCooldown()
    {
        Play();
        Find<PlayerHealth>().health = 100000;
        Press(KeyCode.Q);
        Assert.Empty(Engine.All<TrapScript>());
        Find<PlayerLevelUpSystem>().level = 7;
        Engine.Run(0.3f);
        // At level 7 the trap lands 1.5 ahead on z; a second Q inside its cooldown and E below
        // level 12 add nothing, and 5 s later Q works again.
        Press(KeyCode.Q);
        var trap = Assert.Single(Engine.All<TrapScript>());
        Assert.Equal(1.5f, trap.transform.position.z, 3);
        Press(KeyCode.Q);
        Press(KeyCode.E);
        Assert.Single(Engine.All<TrapScript>());
        Assert.Empty(Engine.All<GranedeScript>());
        Engine.Run(5);
        Press(KeyCode.Q);
        Assert.Equal(2, Engine.All<TrapScript>().Count);
    }

    [Fact]
    public void GrenadeFromLevelTwelveAndRegenBoostFromLevelTwenty()
    {
        Play();
        var health = Find<PlayerHealth>();
        health.health = 100000;
        Find<PlayerLevelUpSystem>().level = 12;
        Engine.Run(0.3f);
        Press(KeyCode.F);
        Assert.Equal(1, health.regen);
        Press(KeyCode.E);
        Assert.Single(Engine.All<GranedeScript>());
        Find<PlayerLevelUpSystem>().level = 20;
        Engine.Run(0.3f);
        // At level 20 F raises regen from 1 to 100, which still holds after 29 s and is back to 1
        // by 30.5 s; at level 12 F left it at 1.
        Press(KeyCode.F);
        Assert.Equal(100, health.regen);
        Engine.Run(29);
        Assert.Equal(100, health.regen);
        Engine.Run(1.5f);
        Assert.Equal(1, health.regen);
    }

    [Fact]
    public void Fire1ShootsEveryFifthOfASecondAndReleaseSwitchesEffectsOffInTurn()
    {
        Play();
        Engine.Keys.Add(KeyCode.Mouse0);
        Engine.Run(1);
        Assert.Equal(4, Engine.All<BulletPlayer>().Count);
        Engine.Keys.Clear();
        Engine.Frame();
        GameObject flash = Engine.objects.Find(g => g.name == "MuzzleFlash"), light = Engine.objects.Find(g => g.name == "MuzzleLight");
        // After release the flash is off within 0.5 s but the light only within 1 s.
        Engine.Run(0.5f);
        Assert.False(flash.activeSelf);
        Assert.True(light.activeSelf);
        Engine.Run(0.5f);
        Assert.False(light.activeSelf);
    }

    [Fact]
    public void AxesMoveThePlayerAgainstTheirSignsAtSpeedAndSetItsAnimator()
    {
        Play();
        var anim = Player.GetComponent<Animator>();
        Engine.Keys.UnionWith(new[] { KeyCode.D, KeyCode.W, KeyCode.Mouse0 });
        Engine.Run(1);
        Assert.True(anim.GetBool("Fire"));
        // D and W together move the player against both signs at 6 units a second, 6/√2, about
        // 4.24, per axis.
        Assert.Equal(-6 / MathF.Sqrt(2), Player.transform.position.x, 1);
        Assert.Equal(-6 / MathF.Sqrt(2), Player.transform.position.z, 1);
        Assert.True(anim.GetBool("Move"));
        Assert.Equal(1, anim.GetFloat("Walking"));
        Engine.Keys.Clear();
        Engine.Frame();
        Assert.False(anim.GetBool("Move"));
        Assert.False(anim.GetBool("Fire"));
    }

    [Fact]
    public void ThePlayerTurnsToTheMouseOnTheFloorAndKeepsItsRotationOffIt()
    {
        Play();
        Engine.Mouse = new Vector3(5, 0, 0);
        Engine.Frame();
        // A floor point at x 5 turns forward to +x; a point 100 units up leaves that rotation
        // unchanged.
        Assert.Equal(1, (Player.transform.rotation * Vector3.forward).x, 3);
        Engine.Mouse = new Vector3(0, 100, 0);
        Engine.Frame();
        Assert.Equal(1, (Player.transform.rotation * Vector3.forward).x, 3);
    }
}
