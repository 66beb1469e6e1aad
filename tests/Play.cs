using UnityEngine;

// Starts the game through the host's scenes, on the saves already made.
static class Play
{
    public static void Start()
    {
        Scenes.Start();
        Frames(600, () => Engine.scene == 1);
        Engine.Frame();
    }

    // Runs frames until done, or n frames when no condition is given.
    public static void Frames(int n, System.Func<bool> done = null)
    {
        for (int i = 0; i < n && done?.Invoke() != true; i++)
        {
            Engine.Frame();
        }
    }
}
