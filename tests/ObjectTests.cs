/*
 * Checks bullets, the grenade, the trap, testscript and the post-processing MaterialFactory. Most
 * tests copy a prefab into the game scene and watch it move, grow or go as Engine.Run advances
 * time; the MaterialFactory test only registers a shader name with Engine.Shaders.
 */
using System;
using UnityEngine;
using UnityEngine.PostProcessing;
using Object = UnityEngine.Object;
using Xunit;

public class ObjectTests : World
{
    [Fact]
    public void BulletsFlyForwardAndGoInTime()
    {
        Play();
        // Forward is +x, and each bullet covers 10 units in one second; the cop bullet flies along
        // its unrotated parent's +z and is unparented while TheParent keeps the cop.
        var right = Quaternion.LookRotation(new Vector3(1, 0, 0));
        var swatBullet = Object.Instantiate(Prefab<Bullet_Script>(), new Vector3(100, 0, 100), right);
        var playerBullet = Object.Instantiate(Prefab<BulletPlayer>(), new Vector3(100, 0, 110), right);
        var cop = new GameObject("Cop");
        cop.transform.position = new Vector3(100, 0, 120);
        var copBullet = Object.Instantiate(Prefab<NewBullet_Script>(), cop.transform);
        Engine.Run(1);
        Assert.Equal(110, swatBullet.transform.position.x, 3);
        Assert.Equal(110, playerBullet.transform.position.x, 3);
        Assert.Equal(130, copBullet.transform.position.z, 3);
        Assert.Same(cop.transform, copBullet.GetComponent<NewBullet_Script>().TheParent);
        Assert.Null(copBullet.transform.parent);
        // Player bullets go before 3.1 s, cop bullets between 3.1 and 5.1 s, and SWAT bullets
        // outlast both.
        Engine.Run(2.1f);
        Assert.True(playerBullet == null);
        Assert.False(copBullet == null);
        Engine.Run(2);
        Assert.True(copBullet == null);
        Assert.False(swatBullet == null);
    }

    [Fact]
    public void TheGrenadeIsPushedAlongMinusZThenGrowsAndGoes()
    {
        Play();
        var grenade = Spawn<GranedeScript>(new Vector3(100, 0, 100));
        var box = grenade.GetComponent<BoxCollider>();
        var civilian = Hit("Civilian", new Vector3(102.3f, 0, 79));
        civilian.AddComponent<Enemy>();
        Engine.Run(1.7f);
        Assert.Equal(100, grenade.transform.position.x);
        // At 12 units a second the grenade reaches z 79.6 in 1.7 s. Its box then grows to 4: with
        // half size 2 the civilian's 0.5 sphere, 2.3 off in x, is 0.3 away and touches, while half
        // size 0.5 left a 1.8 gap.
        Assert.Equal(100 - 12 * 1.7f, grenade.transform.position.z, 1);
        Assert.Equal(1, box.size.x);
        Engine.Run(0.1f);
        Assert.Equal(4, box.size.x);
        Assert.True(grenade == null);
        Assert.Equal(1, GM.gm.score);
    }

    [Fact]
    public void ATrapWaitsForItsTagThenGrowsAndGoes()
    {
        Play();
        var at = new Vector3(100, 0, 100);
        var trap = Spawn<TrapScript>(at);
        Hit("Zbullet", at);
        Engine.Run(1);
        Assert.Equal(1, trap.GetComponent<SphereCollider>().radius);
        // A Zbullet leaves the trap idle; a trigger tagged with a single space sets it off, and it
        // grows to radius 4 before going.
        Hit(" ", at);
        Engine.Frame();
        Engine.Run(0.5f);
        Assert.Equal(4, trap.GetComponent<SphereCollider>().radius);
        Assert.False(trap == null);
        Engine.Run(0.2f);
        Assert.True(trap == null);
    }

    [Fact]
    public void TestscriptClearsTheZombieOfTheCopThatEntersItButNotForCopTorso()
    {
        Play();
        var torsoAt = new Vector3(200, 0, 200);
        Hit("Untagged", torsoAt).name = "COP_Torso";
        var kept = Hit("Untagged", torsoAt);
        kept.AddComponent<testscript>();
        var cop = Spawn<Cop_Script>(new Vector3(100, 0, 100)).GetComponent<Cop_Script>();
        cop.Zomboiii = kept;
        // Only the testscript at the cop is destroyed and clears its Zomboiii; the one beside
        // COP_Torso stays.
        var reset = Hit("Untagged", cop.transform.position);
        reset.AddComponent<testscript>();
        Engine.Frame();
        Assert.False(kept == null);
        Assert.True(cop.Zomboiii == null);
        Assert.True(reset == null);
    }

    [Fact]
    public void MaterialFactoryMakesOneMaterialPerShaderAndDisposesThemAll()
    {
        Engine.Shaders.Add("Hidden/Post FX/Bloom");
        var factory = new MaterialFactory();
        // Get caches one material per shader and throws for an unregistered one; after Dispose and
        // a frame the old one is gone and Get makes a new one.
        var bloom = factory.Get("Hidden/Post FX/Bloom");
        Assert.Equal("PostFX - Bloom", bloom.name);
        Assert.Equal(HideFlags.DontSave, bloom.hideFlags);
        Assert.Same(bloom, factory.Get("Hidden/Post FX/Bloom"));
        Assert.Throws<ArgumentException>(() => factory.Get("Hidden/Missing"));
        factory.Dispose();
        Engine.Frame();
        Assert.True(bloom == null);
        Assert.NotSame(bloom, factory.Get("Hidden/Post FX/Bloom"));
    }
}
