/*
 * Calls the gun animation script's reload and shoot methods for different values of
 * Data.ShiYongQiang, advancing time and checking which clip plays and which messages are sent, in
 * order.
 */
using Xunit;

public class GunAnimationTests
{
    [Fact]
    public void PlainReloadBlocksAttackUntilItsClipEnds()
    {
        var l = Level.Build();
        Level.Run(0.1f);
        // The plain reload sends nothing by 0.6 s and sends setShoot True exactly once by 1.3 s,
        // after its clip ends.
        l.gunAnimation.reload();
        Level.Run(0.5f);
        Assert.Empty(l.gunMessages.messages);
        Level.Run(0.7f);
        Assert.Equal(new[] { "setShoot True" }, l.gunMessages.messages);
    }

    [Fact]
    public void Weapon2InsertsFourShellsThenDraws()
    {
        var l = Level.Build();
        // For weapon 2 the reload sends four InsertshellSound messages within 2.4 s, then
        // BoltpullSound and the draw clip by 2.6 s.
        Data.ShiYongQiang = 2;
        l.gunAnimation.reload();
        Level.Run(2.4f);
        Assert.Equal(new[] { "InsertshellSound", "InsertshellSound", "InsertshellSound", "InsertshellSound" }, l.gunMessages.messages);
        Level.Run(0.2f);
        Assert.Equal("BoltpullSound", l.gunMessages.messages[4]);
        Assert.True(l.gunAnimation.animation.IsPlaying("draw"));
    }

    [Fact]
    public void Weapon11ShootPullsPinThrowsAndDeploys()
    {
        var l = Level.Build();
        // Weapon 11's shoot1 plays pullpin first, throw by 1.3 s and deploy by 1.8 s.
        Data.ShiYongQiang = 11;
        l.gunAnimation.shoot1();
        var gun = l.gunAnimation.animation;
        Level.Run(0.1f);
        Assert.True(gun.IsPlaying("pullpin"));
        Level.Run(1.2f);
        Assert.True(gun.IsPlaying("throw"));
        Level.Run(0.5f);
        Assert.True(gun.IsPlaying("deploy"));
    }

    [Fact]
    public void ShootFastPlaysItsClipFaster()
    {
        var l = Level.Build();
        // shootfast must still play at 0.3 s and be over by 0.5 s.
        l.gunAnimation.shootFast();
        Level.Run(0.3f);
        Assert.True(l.gunAnimation.animation.IsPlaying("shootfast"));
        Level.Run(0.2f);
        Assert.False(l.gunAnimation.animation.IsPlaying("shootfast"));
    }
}
