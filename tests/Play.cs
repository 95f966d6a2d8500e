using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static game state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test from a fresh engine at 1280x720 and feeds input between frames.</summary>
public abstract class Play
{
    protected const float FrameTime = 0.02f;

    protected Play()
    {
        Engine.Reset();
        Screen.width = 1280;
        Screen.height = 720;
        MenuLogic.UnlockAllLevels = false;
        GPaymnetManagerExample.isInited = false;
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.RunFrame(FrameTime);
    }

    /// <summary>Runs frames until done, for twenty seconds at most.</summary>
    protected static void FramesUntil(System.Func<bool> done)
    {
        for (int i = 0; i < 1000 && !done(); i++) Frames(1);
    }

    /// <summary>Presses the axis for one frame, which starts the level or lifts a plain pause.</summary>
    protected static void Nudge(string axis = "Horizontal")
    {
        Input.SetAxis(axis, 1);
        Frames(1);
        Input.SetAxis(axis, 0);
    }

    /// <summary>A one-frame mouse click, or a touch that begins, at the middle of a GUI texture.</summary>
    protected static void Click(GUITexture button, bool touch = false)
    {
        Rect inset = button.pixelInset;
        Vector2 point = new Vector2(inset.x + inset.width / 2, inset.y + inset.height / 2);
        if (touch) Input.touches = new[] { new Touch { position = point, phase = TouchPhase.Began } };
        Input.mousePosition = point;
        Input.SetMouseButton(0, !touch);
        Frames(1);
        Input.touches = new Touch[0];
        Input.SetMouseButton(0, false);
    }

    /// <summary>Puts a copy of a prefab at a place, as a spawner does, and runs a frame.</summary>
    protected static Transform Spawn(Transform prefab, Vector3 position)
    {
        Transform copy = (Transform)Object.Instantiate(prefab, position, Quaternion.identity);
        Frames(1);
        return copy;
    }

    /// <summary>Holds the right arrow until the level is won or lost, for ten seconds at most.</summary>
    protected static void RunRight(System.Action beforeFrame = null)
    {
        Input.SetAxis("Horizontal", 1);
        for (int frame = 0; frame < 500 && !GameLogic.isWin && !GameLogic.isDie; frame++)
        {
            if (beforeFrame != null) beforeFrame();
            Frames(1);
        }
        Input.SetAxis("Horizontal", 0);
    }

    /// <summary>How often the level's sounds played the clip at that volume.</summary>
    protected static int Played(GameLevel level, string clip, float volume = 1f)
    {
        return level.sounds.played.Count(p => p.clip.name == clip && p.volume == volume);
    }

    protected static void Visit(Transform player, float x, float y = 0.5f)
    {
        player.position = new Vector3(x, y, 0);
        Frames(1);
    }
}
