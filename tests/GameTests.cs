/*
 * xUnit facts that each build a new Scene, drive it with Engine.Frame, Scene.Frames, Scene.Hit and
 * Stay, and then assert on positions, velocities, parents, played clips, shot counts and the
 * loaded scene. Scene's constructor resets the shared static Engine state and sets deltaTime to
 * 0.1 s, so each fact starts from an empty world, though Time.time carries over between them.
 */
using System.Numerics;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class, so the tests run one at a time on the static scene.
public class GameTests
{
    [Fact]
    public void EnemyClosesInToMinDistAboveItsStartHeight()
    {
        var orb = new Scene().Enemy.transform;
        Scene.Frames(99);
        // The orb starts 20.2 from the player at the origin. The lower bound 4.6 is MinDist 5 less
        // one frame's step of MoveSpeed 4 × 0.1 s, and the height must stay at its starting 3.
        Assert.InRange(orb.position.Length(), 4.6f, 5);
        Assert.Equal(3, orb.position.Y);
    }

    [Fact]
    public void FirePointShootsEveryFireRatePlusOneFramesWithinSpread()
    {
        var fire = new Scene().FirePoint.transform;
        Scene.Frames(9);
        // Shots keeps creation order, so index 2 is the third shot. Firing once every fireRate + 1
        // = 4 frames gives three shots within the nine frames.
        var shot = Scene.Shots[2].transform;
        Assert.Equal(fire.position, shot.position);
        // 43.7 allows the direction to turn by up to maxSpread 5 degrees: 2 × 500 × sin 2.5° ≈
        // 43.6.
        Assert.InRange((fire.forward * 500 - shot.GetComponent<Rigidbody>().velocity).Length(), 0, 43.7f);
    }

    [Fact]
    public void HandGoesDownOnAClickAndUpOnTheNext()
    {
        var hand = new Scene().Hand;
        Engine.Frame(true);
        // After the first click the hand's up axis points along +X, checked to three decimals.
        Assert.Equal(1, (hand.transform.rotation * Vector3.UnitY).X, 3);
        Engine.Frame(true);
        Assert.Equal(new[] { hand.PickUp, hand.Shoot }, hand.GetComponent<AudioSource>().played);
    }

    [Fact]
    public void GrabTakesGrabableThingsWhilePullingAndThrowsThem()
    {
        var s = new Scene();
        var box = s.Box.transform;
        Engine.Frame(true);
        s.Stay(s.Box);
        s.Stay(s.Thing);
        // While the click's pull is on, only the grabable-tagged box is parented to the grab orb
        // and moved to layer 8; the untagged Thing stays unparented.
        Assert.Equal((s.Grab.transform, 8, 2, null), (box.parent, s.Box.layer, Physics.ignored.Count, s.Thing.transform.parent));
        Engine.Frame(true);
        Assert.Equal((null, 9950), (box.parent, box.GetComponent<Rigidbody>().velocity.Z));
        Engine.Frame(true);
        Scene.Frames(10);
        s.Stay(s.Box);
        Assert.Null(box.parent);
    }

    [Fact]
    public void OrbDamageOnAHardHitStopsTheOrbWithOneDeathSound()
    {
        var orb = new Scene().OrbDamage;
        Engine.Frame();
        // A hit at exactly damThresh 5 plays nothing. Of the two hits at 6, the second must not
        // add a second death sound.
        Scene.Hit(orb, 5);
        Assert.Empty(orb.GetComponent<AudioSource>().played);
        Scene.Hit(orb, 6);
        Scene.Hit(orb, 6);
        var at = orb.transform.position;
        Scene.Frames(5);
        // The orb no longer moves, and the only Shot is the one fired in the frame before the
        // hits.
        Assert.Equal((at, 1), (orb.transform.position, Scene.Shots.Length));
        Assert.Single(orb.GetComponent<AudioSource>().played);
    }

    [Fact]
    public void PlayerDamageLoadsScene1WhenHealthRunsOut()
    {
        var player = new Scene().PlayerDamage;
        Scene.Hit(player, 6);
        Scene.Hit(player, 6);
        Assert.Null(SceneManager.loadedScene);
        // Health 3 lasts two hits above damThresh, and the third loads Scene_1.
        Scene.Hit(player, 6);
        Assert.Equal("Scene_1", SceneManager.loadedScene);
    }

    [Fact]
    public void KillTimerDestroysItsObjectAfter10000Seconds()
    {
        new Scene();
        Engine.Frame();
        var timer = Scene.Shots[0];
        // After one 9999 s frame, less than 10000 s have passed since the shot appeared, and the
        // next such frame goes past it.
        Time.deltaTime = 9999;
        Engine.Frame();
        Assert.Contains(timer, Scene.Shots);
        Engine.Frame();
        Assert.DoesNotContain(timer, Scene.Shots);
    }
}
