using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The engine's part for a test: a fresh world, the scene objects a job needs, frames.</summary>
static class World
{
    public static readonly string Root = Path.GetDirectoryName(Path.GetDirectoryName(Scenes.Bundles));
    public static string SaveFolder { get; private set; }
    public static readonly List<string> Entered = new List<string>();
    /// <summary>Objects a test adds to a scene, after the start-up's own.</summary>
    public static readonly Dictionary<string, Action> Extra = new Dictionary<string, Action>();

    /// <summary>A fresh world on an empty save folder of the test's own, run from the project root.</summary>
    public static void New()
    {
        SaveFolder = Path.Combine(Path.GetTempPath(), "catroom-test-" + Guid.NewGuid().ToString("N"));
        Directory.SetCurrentDirectory(Root);
        Host.Reset(SaveFolder);
        Entered.Clear();
        Extra.Clear();
    }

    /// <summary>The game quits and starts again on the same save folder.</summary>
    public static void Restart()
    {
        Host.Quit();
        Host.Reset(SaveFolder);
        Entered.Clear();
    }

    public static T Add<T>(string name, Action<T> wire = null, Transform parent = null) where T : Component
    {
        return Scenes.Add(name, wire, parent);
    }

    /// <summary>Starts the game from the Start scene and runs frames until the scene is entered.</summary>
    public static void Boot(string until = "Main", int maxFrames = 3000)
    {
        Host.SceneHook = scene =>
        {
            Entered.Add(scene);
            Scenes.Build(scene);
            if (Extra.TryGetValue(scene, out Action extra)) extra();
        };
        Host.Open("Start");
        RunUntil(until, maxFrames);
    }

    /// <summary>Runs frames until the scene is entered and its fade has ended.</summary>
    public static void RunUntil(string scene, int maxFrames = 3000)
    {
        for (int i = 0; i < maxFrames; i++)
        {
            if (Entered.Count > 0 && Entered[Entered.Count - 1] == scene && (!FadeManager.Instance || !FadeManager.Instance.IsFadeing)) return;
            Host.Step();
        }
        throw new TimeoutException("never entered " + scene + "; entered " + string.Join(",", Entered));
    }

    /// <summary>A tap with the mouse at a world point: down for one frame, then up.</summary>
    public static void Click(Vector3 world)
    {
        Host.MouseDown(Camera.main.WorldToScreenPoint(world));
        Host.Step();
        Host.MouseUp();
        Host.Step();
    }

    /// <summary>A finger that touches a world point for one frame.</summary>
    public static void Tap(Vector3 world)
    {
        Host.Touch(Camera.main.WorldToScreenPoint(world), TouchPhase.Began);
        Host.Step();
        Host.Touch(Camera.main.WorldToScreenPoint(world), TouchPhase.Ended);
        Host.Step();
    }
}
