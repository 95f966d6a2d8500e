/*
 * Checks the player controller, touch pads with pinch zoom, and mouse dragging. Each test feeds
 * axes, touches and mouse state for a few frames, then reads velocities, scales, pad values,
 * camera size and positions. The engine has no gravity, so the landing test moves the player by
 * hand.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : Play
{
    [Fact]
    public void PlayerRunsJumpsTurnsAndLandsOnce()
    {
        GameLevel level = Scenes.GameLevel1();
        Rigidbody2D body = level.player.GetComponent<Rigidbody2D>();
        Input.SetAxis("Horizontal", 0.3f);
        Frames(2);
        // A partial axis of 0.3 already gives the full running speed of 16.
        Assert.Equal(new Vector2(16, 0), body.velocity);

        Input.SetAxis("Horizontal", -1);
        Frames(2);
        Assert.Equal(-16, body.velocity.x);
        Assert.True(level.player.localScale.x < 0);

        // A touch at (200, 40) drives right even though the axis is still -1.
        Input.touches = new[] { new Touch { position = new Vector2(200, 40) } };
        Frames(2);
        Assert.Equal(16, body.velocity.x);
        Input.touches = new Touch[0];

        Input.SetAxis("Horizontal", 0);
        Input.SetAxis("Vertical", 1);
        Frames(2);
        Assert.Equal(14.4f, body.velocity.y);
        Input.SetAxis("Vertical", 0);
        // Pressing right in the air gives half the running speed, and the jump speed stays because
        // nothing slows it.
        Input.SetAxis("Horizontal", 1);
        Frames(2);
        Assert.True(level.player.position.y > 1);
        Assert.Equal(new Vector2(8, 14.4f), body.velocity);
        Assert.Equal(0, Played(level, "foxLanding", 0.1f));

        // Without gravity, the test puts the player back on the ground and stops its rise.
        body.velocity = Vector2.zero;
        // Landing plays once and not again over the next five frames. Lifting to y 5 and setting
        // back down lands a second time.
        Visit(level.player, level.player.position.x);
        Frames(5);
        Assert.Equal(1, Played(level, "foxLanding", 0.1f));
        Visit(level.player, level.player.position.x, 5);
        Visit(level.player, level.player.position.x);
        Assert.Equal(2, Played(level, "foxLanding", 0.1f));
    }

    [Fact]
    public void TouchPadsSplitTheScreenAndPinchZooms()
    {
        Screen.width = 700;
        Screen.height = 500;
        GameLevel level = Scenes.GameLevel1();
        Frames(1);
        // At 700x500 the right pad's inset is a 100 square in the bottom-right corner.
        Assert.Equal(new Rect(600, 0, 100, 100), level.touchPad.rigthGUITexture.pixelInset);

        // Touches on the pads set leftPadPosition and rightPadPosition but leave the camera size
        // at 20.
        Input.touches = new[] { new Touch { position = new Vector2(40, 40) } };
        Frames(1);
        Assert.Equal(-1, level.touchPad.leftPadPosition.x);
        Input.touches = new[] { new Touch { position = new Vector2(120, 40) }, new Touch { position = new Vector2(650, 50) } };
        Frames(1);
        Assert.Equal(new Vector2(1, 0), level.touchPad.leftPadPosition);
        Assert.Equal(new Vector2(0, 1), level.touchPad.rightPadPosition);
        Assert.Equal(20, Camera.main.orthographicSize);

        Pinch(50);
        Assert.Equal(64, Camera.main.orthographicSize);
        Pinch(-50);
        Assert.Equal(15, Camera.main.orthographicSize);

        Engine.Unload();
        Camera camera = Scenes.Make<Camera>("Camera");
        camera.gameObject.tag = "MainCamera";
        CorrectTouchPadPixelInset pads = Scenes.Make<CorrectTouchPadPixelInset>("Pads");
        pads.leftGUITexture = Scenes.Make<GUITexture>("Left");
        pads.rigthGUITexture = Scenes.Make<GUITexture>("Right", 1, 0);
        Frames(1);
        // In a bare scene, the right pad placed at viewport x 1 gets an inset starting 110 px left
        // of its position.
        Assert.Equal(new Rect(-110, 0, 100, 100), pads.rigthGUITexture.pixelInset);
        Pinch(-50);
        Assert.Equal(0.1f, camera.orthographicSize);
    }

    /// <summary>Two fingers off the pads, each moving by step toward the other (negative: apart).</summary>
    static void Pinch(float step)
    {
        // Before the move the fingers were at x 300 - step and 400 + step. For step 50 they close
        // from 200 apart to 100.
        Input.touches = new[]
        {
            new Touch { position = new Vector2(300, 300), deltaPosition = new Vector2(step, 0), phase = TouchPhase.Moved },
            new Touch { position = new Vector2(400, 300), deltaPosition = new Vector2(-step, 0), phase = TouchPhase.Moved },
        };
        Frames(1);
        Input.touches = new Touch[0];
    }

    [Fact]
    public void MouseDragsObjectsOfTheCaughtLayer()
    {
        Camera camera = Scenes.Make<Camera>("Camera", 0, 0);
        camera.gameObject.tag = "MainCamera";
        Scenes.Make<FreeObjectController>("Dragger").catchedLayer = 1 << Scenes.ObjectLayer;
        Collider2D box = Scenes.Make<Collider2D>("Box", 5, 5);
        box.gameObject.layer = Scenes.ObjectLayer;

        // The grab at (5.5, 5.2) is 0.5 and 0.2 off the box centre. The box keeps that offset and
        // ends at (8, 1) for a release at (8.5, 1.2). A press on empty ground, and any drag while
        // paused, move nothing.
        Drag(camera, new Vector3(5.5f, 5.2f, 0), new Vector3(8.5f, 1.2f, 0));
        Assert.True(new Vector3(8, 1, 0) == box.transform.position);
        Drag(camera, new Vector3(-5, -5, 0), new Vector3(0, 0, 0));
        GameLogic.isPause = true;
        Drag(camera, new Vector3(8, 1, 0), new Vector3(2, 2, 0));
        Assert.True(new Vector3(8, 1, 0) == box.transform.position);
    }

    /// <summary>Presses the mouse at one world point, moves it to another and lets go there.</summary>
    static void Drag(Camera camera, Vector3 from, Vector3 to)
    {
        Input.mousePosition = camera.WorldToScreenPoint(from);
        Input.SetMouseButton(0, true);
        Frames(1);
        Input.mousePosition = camera.WorldToScreenPoint(to);
        Frames(1);
        Input.SetMouseButton(0, false);
        // Moving the mouse after release checks that the box no longer follows it.
        Input.mousePosition = camera.WorldToScreenPoint(to + new Vector3(3, 3, 0));
        Frames(1);
    }
}
