/*
 * Drives the enemy animation and sound scripts inside a freshly built level, advancing time with
 * Level.Run and checking clip state, messages sent and the enemy's AudioSource. Static switches
 * such as Player.isGameOver, Data.ShenyinKai and EnemyManager.EnemyNumbers are set directly
 * between steps. The sound tests fetch the source through Source, so one start-up step has always
 * run before the sound script is called.
 */
using UnityEngine;
using Xunit;

public class EnemyTests
{
    [Fact]
    public void ReloadPlaysOnceAndCompletesOnce()
    {
        var l = Level.Build();
        Level.Run(0.1f);
        // The reload clip must still be playing 0.5 s later with no message sent, and must be
        // finished with exactly one ReloadComplete 1.5 s after that.
        l.enemyAnimation.playAnimByName("stand_reload");
        Level.Run(0.5f);
        Assert.True(l.enemyAnimation.animation.IsPlaying("stand_reload"));
        Assert.Empty(l.enemyMessages.messages);
        // A single message after the clip ends shows completion is reported once, not again on
        // every later frame.
        Level.Run(1.5f);
        Assert.False(l.enemyAnimation.animation.isPlaying);
        Assert.Equal(new[] { "ReloadComplete" }, l.enemyMessages.messages);
    }

    [Fact]
    public void StoppedLoopIsRestartedAndGameOverStopsIt()
    {
        var l = Level.Build();
        // Three seconds is long enough for the clip to stop on its own, yet it still reports
        // playing, so a stopped run loop is restarted.
        l.enemyAnimation.playAnimByName("run");
        Level.Run(3f);
        Assert.True(l.enemyAnimation.animation.IsPlaying("run"));
        // Setting the static game-over flag must stop all enemy animation within one 0.1 s step.
        Player.isGameOver = true;
        Level.Run(0.1f);
        Assert.False(l.enemyAnimation.animation.isPlaying);
    }

    /// <summary>
    /// Advances 0.1 s before fetching the AudioSource, so start-up has run before the sound script
    /// is called.
    /// </summary>
    static AudioSource Source(Level l)
    {
        Level.Run(0.1f);
        return l.enemy.GetComponent<AudioSource>();
    }

    [Fact]
    public void AK47ReloadPlaysClipInLater()
    {
        var l = Level.Build();
        var source = Source(l);
        l.enemySound.AK47ReloadSound();
        // Reload first puts Ak47Shoot on the source; at 1.6 s nothing plays, and by 1.8 s the
        // clip-in sound has been swapped in and started.
        Assert.Same(l.enemySound.Ak47Shoot, source.clip);
        Level.Run(1.6f);
        Assert.False(source.isPlaying);
        Level.Run(0.2f);
        Assert.Same(l.enemySound.Ak47clipin, source.clip);
        Assert.True(source.isPlaying);
    }

    [Fact]
    public void ShotRestartsOnlyWhenIdleOrPastElevenHundredths()
    {
        var l = Level.Build();
        var source = Source(l);
        l.enemySound.AK47ShootSound();
        Level.Run(0.1f);
        l.enemySound.AK47ShootSound();
        // 0.1 s after the first shot, the second call leaves it running, so time keeps moving; at
        // 0.2 s, past 0.11 s, the call restarts it at 0.
        Assert.True(source.time > 0.05f);
        Level.Run(0.1f);
        l.enemySound.AK47ShootSound();
        Assert.Equal(0f, source.time);
    }

    [Fact]
    public void SoundOffPlaysNothing()
    {
        var l = Level.Build();
        var source = Source(l);
        // With Data.ShenyinKai false no clip is ever assigned, not even after 2 s, long enough for
        // any delayed reload sound.
        Data.ShenyinKai = false;
        l.enemySound.AK47ShootSound();
        l.enemySound.M4a1ReloadSound();
        Level.Run(2f);
        Assert.False(source.isPlaying);
        Assert.Null(source.clip);
    }

    [Fact]
    public void MoreThanTwoEnemiesDropSomeShots()
    {
        var l = Level.Build();
        var source = Source(l);
        // With three enemies some shots are dropped; 1 to 60 plays out of 100 tolerates randomness
        // while ruling out both all and none.
        EnemyManager.EnemyNumbers = 3;
        int played = 0;
        for (int i = 0; i < 100; i++)
        {
            l.enemySound.M4a1ShootSound();
            if (source.isPlaying) played++;
            Level.Run(0.4f);
        }
        Assert.InRange(played, 1, 60);
    }
}
