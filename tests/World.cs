using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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

    /// <summary>A player past the first tutorial whose save was set by setup, back in the room.</summary>
    public static void Room(Action setup = null)
    {
        New();
        Boot();
        PlayerDateManager.Instance.FinTutorial(1);
        PlayerPrefs.SetString("LOGINDAY", DateTime.Today.ToString());
        setup?.Invoke();
        Restart();
        Boot();
    }

    public static NekoObject Cat(int nekoID)
    {
        return UnityEngine.Object.FindObjectsOfType<NekoObject>().First(n => n.NekoID == nekoID);
    }

    public static GameObject Prefab(string name, string layer, params Type[] components)
    {
        var go = Host.Prefab(name);
        Host.SetLayer(go, layer);
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<BoxCollider2D>().size = new Vector2(1.5f, 1.5f);
        foreach (var t in components) typeof(GameObject).GetMethod("AddComponent", Type.EmptyTypes).MakeGenericMethod(t).Invoke(go, null);
        return go;
    }

    /// <summary>Runs frames until the scene is entered anew and its fade has ended.</summary>
    public static void RunUntil(string scene, int maxFrames = 3000)
    {
        int before = Entered.Count;
        for (int i = 0; i < maxFrames; i++)
        {
            if (Entered.Count > before && Entered[Entered.Count - 1] == scene && (!FadeManager.Instance || !FadeManager.Instance.IsFadeing)) return;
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
