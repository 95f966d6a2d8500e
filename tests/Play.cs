using UnityEngine;
using Xunit;

// The scripts share static game state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test from a fresh engine at 1280x720 and runs frames as the engine would.</summary>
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
}
