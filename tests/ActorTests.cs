/*
 * Drives level one with input and fixed 0.02 s frames and checks its actors: pickups and the door,
 * the enemy spawner and its ball pool, ball motion, and the sound clips. Each test builds the
 * level on the fresh engine Play gives, then reads the static GameLogic counters and flags, the
 * played-sound log and the objects FindObjectsOfType returns.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ActorTests : Play
{
    readonly GameLevel level;

    public ActorTests() { level = Scenes.GameLevel1(); }

    static FireworkControl[] Fireworks() { return Object.FindObjectsOfType(typeof(FireworkControl)).Cast<FireworkControl>().ToArray(); }

    [Fact]
    public void PickupsAreCountedAndRemovedAndTheLastKeyOpensTheDoor()
    {
        Input.SetAxis("Horizontal", 1);
        FramesUntil(() => GameLogic.numberOfStars == 2);
        Input.SetAxis("Horizontal", 0);
        Assert.Equal(2, GameLogic.numberOfStars);
        Assert.Equal(1, GameLogic.numberOfKeys);
        // The mask ~0 lets every layer pass, so null at the star and key spots shows their
        // colliders are gone.
        Assert.Null(Physics2D.OverlapPoint(new Vector2(3, 0.5f), ~0));
        Assert.Null(Physics2D.OverlapPoint(new Vector2(4.5f, 0.5f), ~0));
        Assert.Equal(new[] { 3f, 4.5f, 6f }, Fireworks().Select(f => f.transform.position.x));
        Assert.True(Played(level, "catchStar") == 2 && Played(level, "catchKey") == 1 && Played(level, "doorOpening") == 0);
        Frames(80);
        Assert.Empty(Fireworks());
        Assert.Equal(0, level.door.rotation.eulerAngles.y);

        Input.SetAxis("Horizontal", 1);
        FramesUntil(() => GameLogic.numberOfKeys == 5);
        Input.SetAxis("Horizontal", 0);
        Assert.Equal(1, Played(level, "doorOpening"));
        // Two readings 10 frames apart. The first lies between 271 and 359, so the door has
        // started turning down from 0, wrapping past 360. The second lies from 270 up to a degree
        // below the first, so the door keeps turning and has not gone below 270.
        Frames(10);
        float turned = level.door.rotation.eulerAngles.y;
        Frames(10);
        Assert.InRange(level.door.rotation.eulerAngles.y, 270, turned - 1);
        Assert.InRange(turned, 271, 359);
        Assert.False(GameLogic.isWin);
    }

    [Fact]
    public void EnemiesSpawnOnlyDuringPlayAndReuseThePool()
    {
        // With no input, 300 frames spawn nothing. After the one-frame Nudge, the first ball comes
        // 97 to 106 frames later, about two seconds of play.
        Frames(300);
        Assert.Equal(0, Played(level, "smilesAppearance"));
        Nudge();
        Frames(95);
        Assert.Equal(0, Played(level, "smilesAppearance"));
        Frames(10);
        BallLogic first = (BallLogic)Assert.Single(Object.FindObjectsOfType(typeof(BallLogic)));
        Assert.Equal(-10, first.transform.position.x);

        // Returns the ball to the pool by hand, deactivated and queued, so the next spawn must
        // reuse this same object at the generator.
        first.gameObject.SetActive(false);
        GameLogic.freeEnemyBalls1.Enqueue(first.transform);
        FramesUntil(() => Played(level, "smilesAppearance") == 2);
        Assert.Same(first, Assert.Single(Object.FindObjectsOfType(typeof(BallLogic))));
        Assert.True(first.transform.position == level.generator.transform.position);

        HashSet<BallLogic> bonuses = new HashSet<BallLogic>();
        // 3000 frames are 60 s. HashSet.Add is true only the first time a ball shows as a bonus,
        // so the time check runs once per bonus ball, and exactly one must appear.
        for (int frame = 0; frame < 3000; frame++)
        {
            Frames(1);
            foreach (BallLogic ball in Object.FindObjectsOfType(typeof(BallLogic)))
                if (ball.isBonus && bonuses.Add(ball)) Assert.InRange(GameLogic.CurrentGameTime, 12, 60);
        }
        Assert.Single(bonuses);
        Assert.False(GameLogic.isDie);

        // Each static flag is set by reflection (null target) and cleared before the next, so each
        // one alone must halt spawning for 1000 frames.
        foreach (string halt in new[] { "isPause", "isWin", "isDie" })
        {
            int spawned = Played(level, "smilesAppearance");
            typeof(GameLogic).GetProperty(halt).SetValue(null, true);
            Frames(1000);
            Assert.Equal(spawned, Played(level, "smilesAppearance"));
            typeof(GameLogic).GetProperty(halt).SetValue(null, false);
        }
    }

    [Fact]
    public void BallsTurnOnGroundBounceOffObjectsAndGoBackToThePool()
    {
        // A 10 by 1 ground centred at (300, -0.5), far from the level, so its top edge is at y 0.
        Collider2D leftGround = Scenes.Make<Collider2D>("LeftGround", 300, -0.5f);
        leftGround.size = new Vector2(10, 1);
        leftGround.gameObject.layer = Scenes.GroundLayer;
        leftGround.gameObject.tag = "LeftGroundCollider";
        Frames(1);
        Transform ball = Spawn(level.generator.enemyPrefab1, new Vector3(300, 2, 0));
        Rigidbody2D body = ball.GetComponent<Rigidbody2D>();
        Assert.Equal(new Vector2(-8, -11.6f), body.velocity);
        Frames(1);
        Assert.Equal(new Vector2(-4, -5.8f), body.velocity);

        // A crate on the object layer placed on the ball makes a new overlap, which flips the
        // horizontal velocity and keeps the vertical one.
        Scenes.Make<Collider2D>("Crate", ball.position.x, ball.position.y).gameObject.layer = Scenes.ObjectLayer;
        Frames(1);
        Assert.Equal(new Vector2(4, -5.8f), body.velocity);

        // Pausing stops the ball within three frames, and one frame after unpausing, the velocity
        // from before the pause is back.
        GameLogic.isPause = true;
        Frames(3);
        Assert.Equal(Vector2.zero, body.velocity);
        GameLogic.isPause = false;
        Frames(1);
        Assert.Equal(new Vector2(4, -5.8f), body.velocity);

        // At (200, -40) the ball is deactivated and pooled again; a bonus ball there is
        // deactivated and marked lost, but not pooled.
        Visit(ball, 200, -40);
        Assert.False(ball.gameObject.activeSelf);
        Assert.Contains(ball, GameLogic.freeEnemyBalls1);

        Transform bonus = Spawn(level.generator.bonusPrefab1, new Vector3(200, -40, 0));
        Assert.False(bonus.gameObject.activeSelf);
        Assert.True(GameLogic.bonusSmileyLost);
        Assert.DoesNotContain(bonus, GameLogic.freeEnemyBalls1);
    }

    [Fact]
    public void SoundsPlayTheirClipsAndPlatformsPlayHeading()
    {
        Frames(1);
        SoundsLogic.PlayCatchStarAudio();
        SoundsLogic.PlayCatchKeyAudio();
        SoundsLogic.PlayFoxLandingAudio();
        SoundsLogic.PlaySmilesAppearanceAudio();
        SoundsLogic.PlayDoorOpeningAudio();
        SoundsLogic.PlayHeadingAudio();
        SoundsLogic.PlayWinAudio();
        SoundsLogic.PlayLoseAudio();
        SoundsLogic.PlayCatchBonusAudio();
        Assert.Equal("catchStar catchKey foxLanding smilesAppearance doorOpening heading win lose catchBonus",
            string.Join(" ", level.sounds.played.Select(p => p.clip.name)));
        Assert.Equal(new[] { 1, 1, 0.1f, 1, 1, 0.1f, 1, 1, 1 }, level.sounds.played.Select(p => p.volume));

        SecondCharacterCollider head = Scenes.Make<SecondCharacterCollider>("Head", 100, 20);
        head.gameObject.AddComponent<Collider2D>();
        head.gameObject.AddComponent<Rigidbody2D>();
        // Head has a rigidbody, so the step reports its new overlap with the crate and heading
        // plays at 0.1. Next frame the crate pair is already touching, so only the new layer 8
        // platform begins and adds the second play.
        Scenes.Make<Collider2D>("Crate", 100, 20).gameObject.layer = Scenes.ObjectLayer;
        Frames(1);
        Assert.Equal(1, Played(level, "heading", 0.1f));
        Scenes.Make<Collider2D>("Platform", 100, 20).gameObject.layer = 8;
        Frames(1);
        Assert.Equal(2, Played(level, "heading", 0.1f));
    }
}
