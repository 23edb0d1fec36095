/*
 * Checks the game manager, the HUD, level thresholds and wave spawning by playing the game scene
 * and driving the static Engine's clock. Score, health and level are set directly, and results are
 * read after Engine.Frame or Engine.Run.
 */
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class GameTests : World
{
    [Fact]
    public void GameManagerCountsSecondsAndEndsTheGameAtNoHealth()
    {
        Play();
        Assert.Same(Find<GM>(), GM.gm);
        Engine.Run(3.5f);
        // 3.5 seconds show as 3, so only whole seconds count.
        Assert.Equal(3, GM.gm.time);
        Find<PlayerHealth>().health = 0;
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(2, Engine.Scene);
    }

    [Fact]
    public void HudShowsLevelTimeInfectedAndHealthEveryTenthOfASecond()
    {
        Play();
        Assert.Equal(new[] { "Level: 4", "Time: 0", "Infected: 0" }, Scenes.Hud.Select(t => t.text));
        GM.gm.score = 3;
        Find<PlayerHealth>().health = 55;
        Engine.Run(0.1f);
        Assert.Equal(new[] { "Level: 4", "Time: 0", "Infected: 3" }, Scenes.Hud.Select(t => t.text));
        Assert.Equal(55, Scenes.Health.value);
    }

    [Fact]
    public void ScoreThresholdsRaiseTheLevelAndDouble()
    {
        Play();
        var levels = Find<PlayerLevelUpSystem>();
        // Each threshold doubles the last, 20, 40, 80: 79 stays at level 6 and 81 gives 7.
        foreach (var (score, level) in new[] { (19, 4), (20, 5), (39, 5), (40, 6), (79, 6), (81, 7) })
        {
            GM.gm.score = score;
            Engine.Frame();
            Assert.Equal(level, levels.level);
        }
    }

    [Fact]
    public void NothingSpawnsBelowLevelFiveThenOnePoliceAfterASecondAtASpawnPoint()
    {
        // The run sits on a worker task with a 10 s limit, so an endless loop fails the assert
        // instead of stalling every test.
        Assert.True(Task.Run(() => { Play(); Engine.Run(2); }).Wait(10000), "the game hangs below level 5");
        Assert.Empty(Engine.All<Cop_Script>());
        Find<PlayerLevelUpSystem>().level = 5;
        Engine.Run(0.9f);
        Assert.Empty(Engine.All<Cop_Script>());
        Engine.Run(0.2f);
        var cop = Assert.Single(Engine.All<Cop_Script>());
        Assert.Contains(Engine.Live(), g => g.name == "SpawnPoint" && Vector3.Distance(g.transform.position, cop.transform.position) < 0.5f);
    }

    [Theory]
    [InlineData(11, 6, 2)]
    [InlineData(13, 7, 5)]
    public void WavesBringPoliceThenSwatOneASecond(int level, int police, int swat)
    {
        Play();
        Find<PlayerHealth>().health = 100000;
        Find<PlayerLevelUpSystem>().level = level;
        // At one a second, level 11 brings 6 police in 6.5 s, then 2 SWAT over 2 s; level 13
        // brings 7, then 5.
        Engine.Run(police + 0.5f);
        Assert.Equal(police, Engine.All<Cop_Script>().Count);
        Assert.Empty(Engine.All<SWAT_Script>());
        Engine.Run(swat);
        Assert.Equal(swat, Engine.All<SWAT_Script>().Count);
    }

    [Fact]
    public void EnemyScoresDamageAndEachZbulletOnly()
    {
        Play();
        var enemy = Find<Enemy>();
        // Damage scores 1 and a Zbullet 1 more, while a Bullet scores nothing.
        enemy.Damage();
        Assert.Equal(1, GM.gm.score);
        Hit("Bullet", enemy.transform.position);
        Engine.Frame();
        Assert.Equal(1, GM.gm.score);
        Hit("Zbullet", enemy.transform.position);
        Engine.Frame();
        Assert.Equal(2, GM.gm.score);
    }
}
