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
        if (SaveFolder != null && Directory.Exists(SaveFolder)) Directory.Delete(SaveFolder, true);
        SaveFolder = Path.Combine(Path.GetTempPath(), "catroom-test-" + Guid.NewGuid().ToString("N"));
        Directory.SetCurrentDirectory(Root);
        Host.Reset(SaveFolder);
        Entered.Clear();
        Extra.Clear();
        ResultSceneController.SetDoPlayAnima(true);     // as a new start of the game has it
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
        PlayerDateManager.Instance.FinTutorial(5);
        PlayerDateManager.Instance.FinTutorial(1);
        PlayerPrefs.SetString("LOGINDAY", DateTime.Today.ToString());
        setup?.Invoke();
        Restart();
        Boot();
    }

    /// <summary>Sets a serialized field as the scene file would, private ones included.</summary>
    public static T Set<T>(T target, string field, object value)
    {
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            var f = t.GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
            if (f != null) { f.SetValue(target, value); return target; }
        }
        throw new MissingFieldException(target.GetType().Name, field);
    }

    /// <summary>The currency's yes/no dialog and the trader with a heart and a stamp card for one each.</summary>
    public static UseDonyatsubouChecker Checker()
    {
        var go = new GameObject("UseDonyatsubouChecker");
        go.SetActive(false);
        go.AddComponent<Canvas>();
        var back = new GameObject("BackImage");
        back.transform.SetParent(go.transform, false);
        var button = new GameObject("Button");
        button.transform.SetParent(go.transform, false);
        foreach (var (parent, names) in new[] { (back, new[] { "Continue", "Heart", "Stamp", "NotEnoughDonyatsubou", "BuyDonyatsubou" }), (button, new[] { "Use", "Trade", "NotEnoughDonyatsubou", "BuyDonyatsubou" }) })
            foreach (var n in names)
            {
                var panel = new GameObject(n);
                panel.SetActive(false);                 // hidden until the dialog shows its pair
                panel.transform.SetParent(parent.transform, false);
            }
        Add<SpriteRenderer>("ContentImage", null, go.transform);
        var checker = go.AddComponent<UseDonyatsubouChecker>();
        go.SetActive(true);

        var trader = new GameObject("DonyatsubouTrader");
        trader.AddComponent<DonyatsubouTrader>().tradeSe = new AudioClip { name = "005" };
        foreach (var (name, category) in new[] { ("heart1", TradeData.TradeItemCategory.Heart), ("card1", TradeData.TradeItemCategory.StampCard) })
        {
            var data = Add<TradeData>(name, null, trader.transform);
            Set(Set(Set(Set(data, "_category", category), "_itemName", name), "_donyatsubouNum", 1), "_giveItemNum", 1);
        }
        return checker;
    }

    /// <summary>The dialog's panels that show, as "BackImage/Heart Button/Trade".</summary>
    public static string Shown()
    {
        return string.Join(" ", new[] { "BackImage", "Button" }.SelectMany(p =>
            UseDonyatsubouChecker.Instance.transform.FindChild(p).Cast<Transform>().Where(c => c.gameObject.activeSelf).Select(c => p + "/" + c.name)));
    }

    /// <summary>A tutorial image: a box on the Tutorial layer above the room.</summary>
    public static GameObject TutorialPrefab<T>(string name) where T : Component
    {
        var go = Prefab(name, "Tutorial", typeof(T));
        go.transform.position = new Vector3(0, 3, 0);
        return go;
    }

    /// <summary>Taps the tutorial image once it takes taps.</summary>
    public static void TapTutorial()
    {
        Host.RunSeconds(0.6f);
        Tap(new Vector3(0, 3, 0));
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
