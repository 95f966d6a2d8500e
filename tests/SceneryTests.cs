/*
 * Drives scenery, trap, viewport and tiled-sprite components through simulated frames and checks
 * their state afterwards. Each test builds its objects with Scenes.Make and sets their fields,
 * then advances time with Frames. Expected values assume each frame is a 0.02 second step.
 */
using UnityEngine;
using Xunit;

public class SceneryTests : Play
{
    [Fact]
    public void SceneryMovesAsSet()
    {
        FreeRotation wheel = Scenes.Make<FreeRotation>("Wheel");
        wheel.gameObject.AddComponent<Rigidbody2D>();
        wheel.angVelocity = 30;
        FreeForce cloud = Scenes.Make<FreeForce>("Cloud");
        Rigidbody2D cloudBody = cloud.gameObject.AddComponent<Rigidbody2D>();
        cloud.forceVector = new Vector2(1, 2);
        FreeNoRigidBodyRotation fan = Scenes.Make<FreeNoRigidBodyRotation>("Fan");
        fan.rotationDir = new Vector3(0, 0, 1);
        StarRotation star = Scenes.Make<StarRotation>("Star");
        MyCameraFollow follow = Scenes.Make<MyCameraFollow>("Camera");
        follow.transform.position = new Vector3(0, 0, -10);
        follow.targetObject = new GameObject("Target").transform;
        follow.targetObject.position = new Vector3(10, 0, 0);

        Frames(1);
        Assert.Equal(30, wheel.rigidbody2D.angularVelocity);
        // 30 degrees per second over one 0.02 second step gives 0.6 degrees.
        Assert.Equal(0.6f, wheel.transform.rotation.eulerAngles.z, 3);
        Assert.Equal(new Vector2(1, 2), cloudBody.velocity);
        Assert.Equal(0.99f, star.transform.localScale.x, 4);
        Assert.True(new Vector3(0.2f, 0.04f, -10) == follow.transform.position);
        // Overriding the velocity checks that the force component restores (1, 2) on later frames
        // instead of adding to the new velocity.
        cloudBody.velocity = new Vector2(5, 5);
        Frames(2);
        Assert.Equal(new Vector2(1, 2), cloudBody.velocity);
        Assert.Equal(30, fan.transform.rotation.eulerAngles.z, 3);

        // The scale starts at 1 and is expected to go below zero, flipping the star, then rise
        // again. Tracking the minimum across 220 frames catches the lowest point.
        float lowest = 1;
        for (int frame = 0; frame < 220; frame++)
        {
            Frames(1);
            lowest = Mathf.Min(lowest, star.transform.localScale.x);
        }
        Assert.InRange(lowest, -1.02f, -0.99f);
        Assert.True(star.transform.localScale.x > lowest + 0.1f);
    }

    [Fact]
    public void TrapFallsOnlyForThePlayerAndDebrisWaitsItsTime()
    {
        Trap trap = Scenes.Make<Trap>("Trap");
        trap.rigidbody2D.gravityScale = 0;
        trap.gameObject.AddComponent<Collider2D>();
        AutoDestroyObject debris = Scenes.Make<AutoDestroyObject>("Debris");
        debris.timeToDestroy = 1;
        Scenes.Make<Collider2D>("Rock").gameObject.tag = "Enemy";
        // An Enemy-tagged collider must not release the trap. 45 frames is 0.9 seconds, still
        // under the debris's 1 second lifetime.
        Frames(45);
        Assert.Equal(0, trap.rigidbody2D.gravityScale);
        // Unity's bool conversion is false once the object is destroyed, so this checks that the
        // debris still exists.
        Assert.True(debris);

        Scenes.Make<Collider2D>("Player").gameObject.tag = "Player";
        // Ten more frames bring the total to 1.1 seconds, past the debris lifetime.
        Frames(10);
        Assert.Equal(1, trap.rigidbody2D.gravityScale);
        Assert.False(debris);
    }

    [Fact]
    public void ViewportFollowsTheCornersAndTiledSpriteIsTiled()
    {
        Camera source = Scenes.Make<Camera>("Main Camera", 0, 0);
        source.orthographicSize = 10;
        source.gameObject.tag = "MainCamera";
        UIViewport viewport = Scenes.Make<UIViewport>("Viewport");
        viewport.topLeft = new GameObject("TopLeft").transform;
        viewport.topLeft.position = new Vector3(-8, 5, 0);
        viewport.bottomRight = new GameObject("BottomRight").transform;
        viewport.bottomRight.position = new Vector3(8, -5, 0);
        viewport.fullSize = 4;
        Frames(1);
        // The height of 0.5 is the corners' 10-unit span over the 20 units seen by a camera of
        // size 10. The rects are compared as formatted text rather than as exact floats.
        Assert.Equal(new Rect(0.275f, 0.25f, 0.45f, 0.5f).ToString(), viewport.camera.rect.ToString());
        Assert.Equal(2, viewport.camera.orthographicSize, 4);

        UITiledSprite sprite = Scenes.Make<UITiledSprite>("Tiles");
        sprite.type = UISprite.Type.Sliced;
        // Setting Sliced must read back as Tiled.
        Assert.Equal(UISprite.Type.Tiled, sprite.type);
    }
}
