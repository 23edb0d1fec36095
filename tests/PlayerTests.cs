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
        var other = Hit("Zbullet", Player.transform.position);
        Engine.Frame();
        Assert.Equal(80, health.health);
        Assert.True(bullet == null);
        Assert.False(other == null);
    }
}
