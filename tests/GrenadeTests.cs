/*
 * Sends collision messages straight to the grenade and checks what its blast does to nearby
 * objects and to the grenade itself.
 */
using UnityEngine;
using Xunit;

public class GrenadeTests
{
    /// <summary>
    /// Builds a Collision that names only the struck object and delivers it as a message, without
    /// any physics step.
    /// </summary>
    static void Hit(Level l, GameObject target)
    {
        l.grenade.SendMessage("OnCollisionEnter", new Collision { gameObject = target });
    }

    [Fact]
    public void BlastPushesNearEnemyDamagesMedicalKitAndRemovesGrenade()
    {
        var l = Level.Build();
        // A ground hit explodes: the near enemy gets a Rigidbody of mass 10 and is pushed, the far
        // gangster gets neither a body nor a message, the medical kit is damaged once and the
        // grenade is destroyed.
        Hit(l, l.ground);
        var body = l.enemy.rigidbody;
        Assert.Equal(10f, body.mass);
        // At distance 3 the push is 5000 * 0.7 along (1, 1, 0), over the mass of 10.
        Assert.Equal(350f, body.velocity.x, 3);
        Assert.Equal(350f, body.velocity.y, 3);
        Assert.Contains("ApplyDamage", l.enemyMessages.messages);
        Assert.Null(l.farGangster.rigidbody);
        Assert.Empty(l.farMessages.messages);
        Assert.Equal(new[] { "ApplyDamage" }, l.medicalMessages.messages);
        Assert.False(l.grenade);
    }

    [Fact]
    public void SecondBlastUsesTheEnemysRigidbody()
    {
        var l = Level.Build();
        // With a Rigidbody already on the enemy, the blast works on that body, still sets mass 10
        // and damages the kit once.
        l.enemy.AddComponent<Rigidbody>();
        Hit(l, l.ground);
        Assert.Equal(10f, l.enemy.rigidbody.mass);
        Assert.Equal(new[] { "ApplyDamage" }, l.medicalMessages.messages);
        Assert.False(l.grenade);
    }

    [Fact]
    public void HitOnBoxDoesNothing()
    {
        var l = Level.Build();
        // A box hit leaves the grenade in place, gives the enemy no body and damages nothing.
        Hit(l, l.box);
        Assert.True(l.grenade);
        Assert.Null(l.enemy.rigidbody);
        Assert.Empty(l.medicalMessages.messages);
    }
}
