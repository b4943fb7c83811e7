using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The objects of the scenes that the start-up passes through, as the scene files would hold them.
/// Each object is built inactive, wired, then activated, so Awake sees its fields.
/// </summary>
public static class Scenes
{
    public static string Bundles = FindData("bundles");

    static string FindData(string name)
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "data", name))) dir = dir.Parent;
        return dir == null ? Path.Combine("data", name) : Path.Combine(dir.FullName, "data", name);
    }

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

    /// <summary>Creates the objects of the named scene; scenes not listed here are empty.</summary>
    public static void Build(string scene)
    {
        switch (scene)
        {
            case "Start": Start(); break;
            case "Title": Title(); break;
            case "Init": Init(); break;
            case "Main": Camera(); break;
            case "CacheClear": Add<CacheClear>("CacheClear"); break;
        }
    }

    public static void Camera()
    {
        var cam = Add<Camera>("Main Camera", c => c.tag = "MainCamera");
        cam.transform.position = new Vector3(0, 0, -10);
    }

    /// <summary>The Start scene: the logo and the managers that live across scenes.</summary>
    public static void Start()
    {
        Add<GameManager>("GameManager");
        Add<FadeManager>("FadeManager");
        Add<AssetManager>("AssetManager", a => a.assetBundleURL = Bundles);
        Add<SaveManager>("SaveManager");
        Add<ApplicationStatus>("ApplicationStatus");
        Add<ErrorManager>("ErrorManager");
        Add<CacheManager>("CacheManager");
        Add<TouchCollider2DManager>("TouchCollider2DManager");
        Add<TimeDateManager>("TimeDateManager");
        Add<UserIDManager>("UserIDManager");
        Add<AdvertisementManager>("AdvertisementManager");
        Camera();
        Add<StartMain>("StartMain");
    }

    public static void Title()
    {
        Camera();
        var gage = new GameObject("LoadGage");
        gage.SetActive(false);
        gage.AddComponent<Image>();
        var loadGage = gage.AddComponent<LoadGage>();
        gage.SetActive(true);
        Add<Title>("Title", t => t.loadgage = loadGage);
    }

    /// <summary>The Init scene: InitMain and the nine data managers under DateManagers.</summary>
    public static void Init()
    {
        Camera();
        var managers = new GameObject("DateManagers");
        managers.SetActive(false);
        managers.AddComponent<DateManagers>();
        var placeDate = Host.Prefab("PlaceDate");
        placeDate.AddComponent<PlaceDate>();
        Add<PlayerDateManager>("PlayerDateManager", null, managers.transform);
        Add<NekoDateManager>("NekoDateManager", null, managers.transform);
        Add<GoodsDateManager>("GoodsDateManager", null, managers.transform);
        Add<FurnituresDateManager>("FurnituresDateManager", null, managers.transform);
        Add<ItemDateManager>("ItemDateManager", null, managers.transform);
        Add<DiaryDateManager>("DiaryDateManager", null, managers.transform);
        Add<CollectionDateManager>("CollectionDateManager", null, managers.transform);
        Add<PlaceDateManager>("PlaceDateManager", p => p.placeDateObj = placeDate, managers.transform);
        Add<StampDateManager>("StampDateManager", null, managers.transform);
        managers.SetActive(true);
        Add<InitMain>("InitMain");
    }
}
