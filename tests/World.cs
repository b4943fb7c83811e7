using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The engine's part for a test: a fresh world, the scene objects a job needs, frames.</summary>
static class World
{
    public static readonly string Root = FindRoot();
    public static readonly string Bundles = Path.Combine(Root, "data", "bundles");
    public static string SaveFolder { get; private set; }

    static string FindRoot()
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!Directory.Exists(Path.Combine(dir.FullName, "data", "bundles"))) dir = dir.Parent;
        return dir.FullName;
    }

    /// <summary>A fresh world on an empty save folder of the test's own.</summary>
    public static void New()
    {
        SaveFolder = Path.Combine(Path.GetTempPath(), "catroom-test-" + Guid.NewGuid().ToString("N"));
        Host.Reset(SaveFolder);
    }

    /// <summary>The game quits and starts again on the same save folder.</summary>
    public static void Restart()
    {
        Host.Quit();
        Host.Reset(SaveFolder);
    }

    /// <summary>An object built inactive, wired, then activated (Awake runs after wire).</summary>
    public static T Add<T>(string name, Action<T> wire = null, Transform parent = null) where T : Component
    {
        var go = new GameObject(name);
        go.SetActive(false);
        if (parent != null) go.transform.SetParent(parent, false);
        var c = go.AddComponent<T>();
        wire?.Invoke(c);
        go.SetActive(true);
        return c;
    }
}
