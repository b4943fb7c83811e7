/*
 * Builds the objects of the minigame scenes in code, as their scene files would hold them, for the
 * tests to load. Most builders create a GameObject inactive, add and wire its components, and only
 * then activate it, so each component starts with its references already set. Common supplies what
 * every minigame scene needs and is reached through Manager, which wraps a game's own wiring.
 * Register puts the puzzle builders into World.Extra under their scene names, so loading one of
 * those scenes runs its builder.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The objects of the minigames' scenes, as their scene files would hold them.</summary>
static class Games
{
    /// <summary>
    /// One clip shared by every sound field the builders fill.
    /// </summary>
    public static AudioClip Se = new AudioClip { name = "005" };

    /// <summary>
    /// Makes a 200×200 sprite with its pivot at the centre, named so that tests can tell pictures
    /// apart by sprite name.
    /// </summary>
    public static Sprite Picture(string name)
    {
        var sprite = Sprite.Create(new Texture2D(200, 200, TextureFormat.RGB24, false), new Rect(0, 0, 200, 200), new Vector2(0.5f, 0.5f));
        sprite.name = name;
        return sprite;
    }

    public static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        // Passing false keeps the child's local position, rotation and scale instead of preserving
        // its world placement.
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    /// <summary>What every minigame scene holds: the timer, the logos, the continue menu and a star.</summary>
    public static void Common(MiniGameManagerBase manager, string titleScene)
    {
        World.Add<Timer>("Timer");
        var count = new GameObject("StartCount");
        count.SetActive(false);
        var count3 = Child(count, "Count3");
        count3.AddComponent<Animator>();
        count3.AddComponent<CountLogo>().countSe = Se;
        count.AddComponent<StartCountController>();
        var clear = new GameObject("ClearLogo");
        clear.AddComponent<Animator>();
        clear.AddComponent<ClearLogo>().seGingle = Se;
        var black = Host.Prefab("BlackTexture");
        black.AddComponent<SpriteRenderer>();
        var blackTexture = black.AddComponent<BlackTexture>();
        // A 4×4 texture keeps the black overlay tiny in tests.
        blackTexture.textureWidth = 4; blackTexture.textureHeight = 4;
        var continueMenu = new GameObject("Continue");
        continueMenu.SetActive(false);
        continueMenu.AddComponent<Canvas>();
        Child(continueMenu, "DunyatsubouNum").AddComponent<Text>();
        continueMenu.AddComponent<Continue>().se = Se;
        var gameover = new GameObject("GameoverLogo");
        gameover.SetActive(false);
        gameover.AddComponent<Animator>();
        var logo = gameover.AddComponent<GameoverLogo>();
        logo.originalBlackTexture = black;
        logo.continuMenu = continueMenu.GetComponent<Continue>();
        var star = Host.Prefab("Star");
        star.AddComponent<SpriteRenderer>();
        star.AddComponent<Rigidbody2D>();
        var s = star.AddComponent<Star>();
        s.starSprite = new[] { new Sprite { name = "star" } };
        // Equal bounds give every spawned star the same scale of 1.
        s.minScale = s.maxScale = 1;

        manager.startCountLogo = count.GetComponent<StartCountController>();
        manager.clearLogo = clear.GetComponent<ClearLogo>();
        manager.gameoverLogo = logo;
        manager.star = s;
        manager.starNum = 2;
        manager.titleSceneName = titleScene;
        count.SetActive(true);
        // The checker is added only when none exists yet, so a scene that is loaded again does not
        // create a second one.
        if (!UseDonyatsubouChecker.Instance) World.Checker();
    }

    /// <summary>Builds the manager inactive, wires it, adds the common objects, then activates it.</summary>
    public static T Manager<T>(string titleScene, Action<T> wire) where T : MiniGameManagerBase
    {
        var go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        var manager = go.AddComponent<T>();
        wire(manager);
        Common(manager, titleScene);
        go.SetActive(true);
        return manager;
    }

    /// <summary>The count logo's animation has ended: the game starts.</summary>
    public static void CountEnds()
    {
        Host.Step();
        // Calling GameStart directly stands in for the event at the end of the count animation,
        // with one frame on each side so the state change takes effect.
        GameObject.Find("StartCount/Count3").GetComponent<CountLogo>().GameStart();
        Host.Step();
    }

    /// <summary>Input is taken at game over and a finger stays down for some frames: the title loads, once.</summary>
    public static void HoldAtGameover(string title)
    {
        // Input is opened directly rather than waiting for the game-over animation.
        UnityEngine.Object.FindObjectOfType<GameoverLogo>().AcseptInput();
        Host.Touch(new Vector3(320, 480, 0), TouchPhase.Began);
        // Three frames with the finger held down before it is lifted.
        Host.Run(3);
        Host.Touch(new Vector3(320, 480, 0), TouchPhase.Ended);
        World.RunUntil(title);
        // Any exception logged by the host while holding or loading fails the test.
        Xunit.Assert.Empty(Host.Exceptions);
    }

    /// <summary>
    /// Builds the shared result scene: the KiraKira template plus a controller whose retry, next
    /// and ranking buttons load returnScene, nextScene and rankingScene respectively.
    /// </summary>
    public static void Result(string returnScene, string nextScene, string rankingScene)
    {
        var kira = Host.Prefab("KiraKira");
        kira.AddComponent<Animator>();
        kira.AddComponent<KiraKira>();
        World.Add<ResultSceneController>("ResultSceneController", r =>
        {
            r.originalKirakira = kira; r.returnSceneName = returnScene; r.nextSceneName = nextScene; r.rankingSceneName = rankingScene; r.seWhenPushButton = Se;
        });
        World.Add<NewRecord>("NewRecord");
        World.Add<ResultSE>("ResultSE", r => r.seWhenResult = Se);
    }

    /// <summary>
    /// Creates one Text child per rank (ClearTime0 up to RankingManagerBase.rankNum − 1), sets the
    /// component's public field named difficulty by reflection, then activates it. T must have a
    /// public instance field of that name, or GetField returns null and SetValue throws. Passing
    /// null for wire skips the extra wiring.
    /// </summary>
    public static GameObject RankingText<T>(string name, MiniGameManagerBase.EDifficulty difficulty, Action<T> wire) where T : Component
    {
        var go = new GameObject(name);
        go.SetActive(false);
        for (int i = 0; i < RankingManagerBase.rankNum; i++) Child(go, "ClearTime" + i).AddComponent<Text>();
        var text = go.AddComponent<T>();
        typeof(T).GetField("difficulty").SetValue(text, difficulty);
        wire?.Invoke(text);
        go.SetActive(true);
        return go;
    }

    // ---- Puzzle ----
    public static readonly Sprite[] PuzzlePictures = { Picture("puzzle1"), Picture("puzzle2") };

    public static void PuzzleTitle()
    {
        World.Add<SelectPuzzleDate>("SelectPuzzleDate");
        // The factory survives reloads of the title, so it is built only the first time.
        if (!Puzzle.GameDataFactory.Instance)
        {
            var factory = new GameObject("GameDataFactory");
            factory.SetActive(false);
            var panels = Child(factory, "PanelPool");
            var tiles = Child(factory, "TilePool");
            // Nine panels and tiles cover the largest grid set below: hard divides the picture by
            // 3, giving 3 × 3 = 9 pieces.
            for (int i = 0; i < 9; i++)
            {
                var panel = Child(panels, "Panel" + i);
                panel.tag = "Panel";
                panel.AddComponent<SpriteRenderer>();
                panel.AddComponent<BoxCollider2D>();
                var p = panel.AddComponent<Puzzle.Panel>();
                p.moveSpeed = 0.2f;
                p.seWhenMovePanel = Se;
                Child(tiles, "Tile" + i).AddComponent<Puzzle.Tile>();
            }
            panels.AddComponent<Puzzle.PanelPool>();
            tiles.AddComponent<Puzzle.TilePool>();
            factory.AddComponent<Puzzle.GameDataFactory>();
            factory.SetActive(true);
        }
        var passDate = new GameObject("PuzzleLevelData");
        passDate.AddComponent<Puzzle.LevelData>();
        // Three images: index 0 is the window's picture, 1 the difficulty image and 2 the clearing
        // image.
        var images = Enumerable.Range(0, 3).Select(i => World.Add<Image>("PuzzleImage" + i)).ToArray();
        var window = World.Add<PuzzleDifficultyWindow>("DifficultyWindow", w => { w.puzzleImage = images[0]; w.puzzleSprite = PuzzlePictures; });
        var check = World.Add<PuzzleDifficultyCheck>("DifficultyCheck", c =>
        {
            c.difficultyImage = images[1]; c.clearingImage = images[2]; c.difficultySprite = new Sprite[3]; c.clearingSprite = new Sprite[3];
        });
        var title = World.Add<PuzzleTitle>("PuzzleTitle", t =>
        {
            t.difficultyWindow = window; t.difficultyCheck = check; t.passDateObj = passDate; t.puzzleSprites = PuzzlePictures;
            // Fills the title's private per-difficulty status objects by reflection: easy and
            // normal split the picture by 2 with a 60-second limit, hard by 3 with a 3-second
            // limit.
            foreach (var (status, divide, limit) in new[] { ("easyStatus", 2, 60f), ("normalStatus", 2, 60f), ("hardStatus", 3, 3f) })
            {
                var value = t.GetType().GetField(status, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(t);
                World.Set(value, "divideNum", divide);
                World.Set(value, "timeLimit", limit);
            }
        });
        // The window and the check are created before the title, so their back-references are set
        // afterwards.
        window.main = title;
        check.main = title;
        var element = Host.Prefab("PuzzleButton");
        element.AddComponent<Image>();
        element.AddComponent<Button>();
        var locked = Host.Prefab("Locked");
        locked.transform.SetParent(element.transform, false);
        // The Locked object is parented to the button template, so it travels with every button
        // made from it.
        element.AddComponent<SelectPuzzleButton>().noReleaseImage = locked;
        var maker = World.Add<ScrollMaker>("PuzzleMaker", m => { m.makeObj = element; m.parentObj = new GameObject("PuzzleContent"); });
        var parent = World.Add<SelectPuzzleButtonParent>("PuzzleButtons", p => { p.main = title; p.makerObj = maker.gameObject; p.buttonSprites = PuzzlePictures; p.comingsoon = new Sprite { name = "comingsoon" }; });
        // Three buttons are made for two pictures, so the third falls back to the comingsoon
        // sprite set on the parent.
        World.Add<SelectPuzzle>("SelectPuzzle", s => { s.makerObj = maker.gameObject; s.parentObj = parent.gameObject; s.makeObjNum = 3; });
    }

    public static Puzzle.PuzzleGameManager PuzzleGame()
    {
        Scenes.Camera();
        World.Add<Puzzle.ResultData>("ResultData");
        World.Add<Puzzle.RankingManager>("PuzzleRankingManager", r => r.sprites = PuzzlePictures);
        // The manager returns to the scene named PuzzuleTitle, spelled as registered in Register.
        return Manager<Puzzle.PuzzleGameManager>("PuzzuleTitle", m =>
        {
            m.checkCompletePictureTime = 0.1f; m.increaseNumWhenContinue = 20f;
            m.picturePosition = new Vector2(-0.5f, 0.5f);
        });
    }

    public static void PuzzleResult()
    {
        Scenes.Camera();
        // Retry reloads PuzzleGame, next goes to PuzzuleTitle and the ranking button goes to
        // PuzzleRanking.
        Result("PuzzleGame", "PuzzuleTitle", "PuzzleRanking");
        World.Add<Text>("ResultTime").gameObject.AddComponent<Puzzle.ResultTime>();
        World.Add<Text>("BestTime").gameObject.AddComponent<Puzzle.ResultBestScore>();
        World.Add<ClearPuzzleCheck>("ClearPuzzleCheck");
    }

    public static void PuzzleRanking()
    {
        Scenes.Camera();
        // One ranking text per difficulty value, each named Ranking followed by the enum name.
        foreach (MiniGameManagerBase.EDifficulty d in Enum.GetValues(typeof(MiniGameManagerBase.EDifficulty)))
            RankingText<Puzzle.RankingText>("Ranking" + d, d, null);
        World.Add<SpriteRenderer>("Picture").gameObject.AddComponent<ShowSprite>();
        World.Add<Puzzle.RankingSceneManager>("RankingSceneManager");
        World.Add<Puzzle.ChangePictureButton>("ChangePicture", c => c.seWhenPushButton = Se);
    }

    /// <summary>
    /// Scene builders keyed by scene name; PuzzleGame is wrapped in a lambda because it returns the
    /// manager, unlike the other three.
    /// </summary>
    public static void Register()
    {
        World.Extra["PuzzuleTitle"] = PuzzleTitle;
        World.Extra["PuzzleGame"] = () => PuzzleGame();
        World.Extra["PuzzleGameResult"] = PuzzleResult;
        World.Extra["PuzzleRanking"] = PuzzleRanking;
    }
}
