/*
 * Builds the objects that each start-up scene needs, in the order the game's Awake and Start
 * methods expect. Build is called with a scene's name and dispatches to one builder per scene.
 * Each builder creates the scene's components through Add, Camera or Box, filling the fields that
 * other components read when they wake. In most builders the components that others depend on are
 * created first, and the scene's main driver, such as StartMain, InitMain or MainSceneMain, is
 * added last. Bundles locates the bundle folder once, and Start hands it to AssetManager.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The objects of the scenes that the start-up passes through, as the scene files would hold them.
/// Each object is built inactive, wired, then activated, so Awake sees its fields.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Resolved once, when the class is first used; Start copies it into
    /// AssetManager.assetBundleURL before that manager's Start checks that the folder exists.
    /// </summary>
    public static string Bundles = FindData("bundles");

    /// <summary>
    /// Walks up from the application's base directory until a parent holds data/&lt;name&gt;; for
    /// example, from /a/b/bin with /a/data/bundles present it returns /a/data/bundles.
    /// </summary>
    static string FindData(string name)
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "data", name))) dir = dir.Parent;
        // When no parent has the folder, falls back to the relative path data/<name>, which
        // resolves against the current working directory.
        return dir == null ? Path.Combine("data", name) : Path.Combine(dir.FullName, "data", name);
    }

    /// <summary>
    /// wire runs while the object is still inactive, so the fields it sets are in place before the
    /// component wakes; the component is returned for further wiring.
    /// </summary>
    public static T Add<T>(string name, Action<T> wire = null, Transform parent = null) where T : Component
    {
        var go = new GameObject(name);
        go.SetActive(false);
        // Parenting with worldPositionStays false keeps local coordinates; under an inactive
        // parent such as DateManagers, the child stays inactive in the hierarchy until that parent
        // is activated.
        if (parent != null) go.transform.SetParent(parent, false);
        var c = go.AddComponent<T>();
        wire?.Invoke(c);
        go.SetActive(true);
        return c;
    }

    /// <summary>Creates the objects of the named scene; scenes not listed here are empty.</summary>
    public static void Build(string scene)
    {
        // Names not listed here build nothing, so such a scene starts empty.
        switch (scene)
        {
            case "Start": Start(); break;
            case "Title": Title(); break;
            case "Init": Init(); break;
            case "Main": MainScene(); break;
            // Both position-selection scenes use the same camera and room as Main, without its
            // canvases.
            case "SelectNekoPosition": case "SelectGoodsPosition": Camera(); Room(); break;
            case "CacheClear": Add<CacheClear>("CacheClear"); break;
            case "LoginBonus": LoginBonus(); break;
        }
    }

    public static Camera Camera()
    {
        // The MainCamera tag makes it Camera.main, which StateMain's input code uses; the name
        // lets MainScene find it with GameObject.Find.
        var go = new GameObject("Main Camera") { tag = "MainCamera" };
        go.SetActive(false);
        go.transform.position = new Vector3(0, 0, -10);
        var cam = go.AddComponent<Camera>();
        go.AddComponent<CameraSetting>();
        // Every camera helper gets cameraObj before activation, so their Awake sees the camera
        // object.
        go.AddComponent<CameraMove>().cameraObj = go;
        go.AddComponent<Pinch>().cameraObj = go;
        go.AddComponent<MainCameraMoveLimit>().cameraObj = go;
        var size = go.AddComponent<OrthographicSizeLimit>();
        size.cameraObj = go;
        // Orthographic size is kept between 2 and 5.
        size.minSize = 2f;
        size.maxSize = 5f;
        go.SetActive(true);
        return cam;
    }

    /// <summary>An object with a 2D box on the named layer, as the scene's touchable objects have.</summary>
    public static GameObject Box(string name, string layer, Vector3 position, Transform parent = null)
    {
        var go = new GameObject(name);
        // Left inactive on return; the caller adds its components and activates it, as Room does
        // for each cat.
        go.SetActive(false);
        if (parent != null) go.transform.SetParent(parent, false);
        go.transform.position = position;
        Host.SetLayer(go, layer);
        go.AddComponent<SpriteRenderer>();
        // A 1.5 by 1.5 collider is the touchable area on the given layer.
        go.AddComponent<BoxCollider2D>().size = new Vector2(1.5f, 1.5f);
        return go;
    }

    /// <summary>The LoginBonus scene: seven day marks, the day's text and LoginBonusMain.</summary>
    public static void LoginBonus()
    {
        Camera();
        var marks = new GameObject[7];
        // The seven day marks are plain objects with no components.
        for (int i = 0; i < marks.Length; i++) marks[i] = new GameObject("Day" + (i + 1));
        var check = Add<LoginBonusCheck>("LoginBonusCheck", c => c.spriteObjs = marks);
        var text = Add<Text>("BonusText");
        var bonusText = Add<LoginBonusText>("LoginBonusText", t =>
        {
            t.text = text;
            // Seven strings, the same count as the day marks.
            t.bonusString = new[] { "ねこ用クッキー", "スタンプカード", "ねこ用ミルク", "ハート", "ねこ用ささみ", "スタンプカード", "どにゃつぼう" };
        });
        // Added last, so check and bonusText have already woken when LoginBonusMain wakes.
        Add<LoginBonusMain>("LoginBonusMain", m => { m.check = check; m.bonusText = bonusText; });
    }

    /// <summary>Where the room's six cat slots stand.</summary>
    public static readonly Vector3[] CatSlots = Enumerable.Range(0, 6).Select(i => new Vector3(-2 + 2 * (i % 3), -1 - 2 * (i / 3), 0)).ToArray();

    /// <summary>The room: the cats in their slots, the furniture and the snack.</summary>
    public static void Room()
    {
        Add<Snack>("Snack");
        // One GetStamp prefab is shared by all six cats' NekoObjectStamp.
        var stamp = Host.Prefab("GetStamp");
        stamp.AddComponent<SpriteRenderer>();
        var cats = new GameObject[6];
        for (int i = 0; i < cats.Length; i++)
        {
            cats[i] = Box("Neko" + (i + 1), "Neko", CatSlots[i]);
            cats[i].AddComponent<Animator>();
            var anima = cats[i].AddComponent<NekoObjectAnimation>();
            // anima is set while the cat is still inactive, so NekoObject sees it on wake.
            cats[i].AddComponent<NekoObject>().anima = anima;
            cats[i].AddComponent<NekoObjectFriendlyPoint>();
            cats[i].AddComponent<NekoObjectStamp>().getStampObj = stamp;
            cats[i].SetActive(true);
        }
        var furniture = new GameObject[9];
        for (int i = 0; i < furniture.Length; i++)
        {
            // Furniture objects are active from creation and get no wiring.
            furniture[i] = new GameObject("Furniture" + (i + 1));
            furniture[i].AddComponent<SpriteRenderer>();
            furniture[i].AddComponent<FurnitureObject>();
        }
        // The makers come after the cats and furniture so their arrays hold finished objects.
        Add<NekoObjectMaker>("NekoObjectMaker", m => m.nekoObject = cats);
        Add<FurnitureObjectMaker>("FurnitureObjectMaker", m => m.furnitureObject = furniture);
    }

    /// <summary>The Main scene: the room, its canvases and the touch handling.</summary>
    public static void MainScene()
    {
        Camera();
        Room();
        var defaultCanvas = new GameObject("DefaultCanvas");
        var menuCanvas = new GameObject("MenuCanvas");
        var stampText = new GameObject("StampNum").AddComponent<Text>();
        var stampCanvas = Add<GetStampCanvas>("GetStampCanvas", c => c.stampNumText = stampText);
        var shotRect = Host.Prefab("ShotRect");
        shotRect.AddComponent<NekoShotRect>();
        var shotMain = new GameObject("NekoShotMain");
        // NekoShotMain stays inactive, which also keeps the shot canvas, NekoShot and ShotNeko
        // beneath it inactive until the screen is opened.
        shotMain.SetActive(false);
        var shotCanvas = new GameObject("NekoShotCanvas");
        shotCanvas.transform.SetParent(shotMain.transform, false);
        var nekoShot = Add<NekoShot>("NekoShot", n => n.shotRectObj = shotRect, shotCanvas.transform);
        var shotNeko = Add<Animator>("ShotNeko", null, shotCanvas.transform);
        var main = shotMain.AddComponent<NekoShotMain>();
        main.nekoShotCanvas = shotCanvas;
        main.nekoShot = nekoShot;
        main.nekoAnimator = shotNeko;
        Add<MainSceneCanvesManager>("MainSceneCanvesManager", m =>
        {
            m.defaultCanvasObj = defaultCanvas; m.menuCanvasObj = menuCanvas;
            m.getStampCanvasObj = stampCanvas.gameObject; m.NekoShotMain = shotMain;
        });
        // Finds the camera that Camera() created just above.
        var cam = GameObject.Find("Main Camera");
        Add<MainSceneMain>("MainSceneMain", m =>
        {
            m.cameraMove = cam.GetComponent<CameraMove>(); m.pinch = cam.GetComponent<Pinch>(); m.nekoShotObj = shotMain;
        });
    }

    /// <summary>The Start scene: the logo and the managers that live across scenes.</summary>
    public static void Start()
    {
        // The cross-scene managers come first, each registering its singleton on wake; StartMain
        // is added last so it can rely on all of them.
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
        Add<ChargeItemManager>("ChargeItemManager");
        Camera();
        Add<StartMain>("StartMain");
    }

    public static void Title()
    {
        Camera();
        var gage = new GameObject("LoadGage");
        gage.SetActive(false);
        // The Image is added before LoadGage so it already exists when LoadGage wakes.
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
        // The parent is kept inactive while the nine managers are added, then activated, so they
        // become active together before InitMain is created.
        managers.SetActive(false);
        managers.AddComponent<DateManagers>();
        var placeDate = Host.Prefab("PlaceDate");
        // The PlaceDate prefab gets its component before PlaceDateManager is wired to it.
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
