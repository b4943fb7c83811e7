/*
 * Drives the game's start-up scenes and the data managers behind them, then checks the scene
 * order, save keys and manager values that result. Each test begins with World.New, which gives it
 * an empty save folder and runs from the project root. World.Boot records each scene it enters in
 * World.Entered, builds that scene and runs any World.Extra action registered under its name. It
 * then steps frames until the target scene is entered with no fade running. World.Restart resets
 * the host on the same save folder, so PlayerPrefs written before it are what the next SetUp or
 * Boot reads.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class StartupTests
{
    [Fact]
    public void A1_StartGoesThroughTitleAndInitToMainOrTheLoginBonus()
    {
        World.New();
        World.Boot();
        // With an empty save, a default boot has to pass through Title and Init to reach Main, and
        // the shipped tables have to yield 4 cats and 8 furnitures.
        Assert.Equal(new[] { "Start", "Title", "Init", "Main" }, World.Entered);
        Assert.Equal(4, NekoDateManager.Instance.GetAllNekoNum());
        Assert.Equal(8, FurnituresDateManager.Instance.GetAllFurnitureNum());
        Assert.True(AudioManager.Instance.transform.FindChild("BGM/main").GetComponent<AudioSource>().isPlaying);

        // Finishing tutorial 1 and dating LOGINDAY yesterday sends the next boot to LoginBonus.
        // Boot throws a TimeoutException if the scene isn't entered within 3000 frames, so
        // reaching it is itself the check.
        PlayerDateManager.Instance.FinTutorial(1);
        PlayerPrefs.SetString("LOGINDAY", DateTime.Today.AddDays(-1).ToString());
        World.Restart();
        World.Boot("LoginBonus");

        // A LOGINDAY of today takes the same save to Main instead.
        PlayerPrefs.SetString("LOGINDAY", DateTime.Today.ToString());
        World.Restart();
        World.Boot("Main");
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void A1_ABundleThatNeverLoadsEndsInTheTimeoutLog()
    {
        World.New();
        // Every bundle file is copied into the test's own save folder, keeping its relative path,
        // so the list file can be edited without touching the shipped copies.
        string bundles = Path.Combine(World.SaveFolder, "bundles");
        foreach (string file in Directory.GetFiles(Scenes.Bundles, "*", SearchOption.AllDirectories))
        {
            string copy = Path.Combine(bundles, Path.GetRelativePath(Scenes.Bundles, file));
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(file, copy);
        }
        string list = Path.Combine(bundles, "assetbundlelist", "AsstbundleList.txt");
        File.WriteAllText(list, "missing\r\n" + File.ReadAllText(list));     // stuck before commonprefab
        // Extra actions run right after a scene is built: the asset URL is pointed at the copies,
        // and the Title timeout drops to 1 second. The 5 seconds run afterwards are then well past
        // the timeout.
        World.Extra["Start"] = () => AssetManager.instance.assetBundleURL = bundles;
        World.Extra["Title"] = () => Object.FindObjectOfType<Title>().TIMEOUT = 1f;
        World.Boot("Title");
        Host.RunSeconds(5);

        // The stuck load must end on the ErrorLog text and never reach Init.
        Assert.DoesNotContain("Init", World.Entered);
        var log = Object.FindObjectOfType<ErrorLog>();
        Assert.Contains("時間", log.text.text);
    }

    [Fact]
    public void A2_TablesAndSavedFlagsSetUpTheManagersAndSettersSurviveARestart()
    {
        World.New();
        World.Boot();
        // These values come from the shipped data tables loaded during boot; for example cat 3 is
        // "Kuro" of class SUB, and item 2's timer is 60.
        Assert.Equal("Kuro", NekoDateManager.Instance.GetNekoName(3));
        Assert.Equal(NekoDateManager.NEKOCLASS.SUB, NekoDateManager.Instance.GetNekoClass(3));
        Assert.Equal(FurnitureSize.FURNITURE_SIZE.SPECIAL, FurnituresDateManager.Instance.GetFurnitureSize(9));
        Assert.Equal(2, GoodsDateManager.Instance.GetToyID(2));
        Assert.Equal(60, ItemDateManager.Instance.GetTimer(2));

        PlayerDateManager.Instance.FinTutorial(1);
        NekoDateManager.Instance.SetIsReleaseFlag(2, true);
        FurnituresDateManager.Instance.SetIsRelease(4, true);
        // Item 1 goes up by 3 and down by 1, so 2 is expected back after the restart.
        ItemDateManager.Instance.AddItemNumberOfPossession(1, 3);
        ItemDateManager.Instance.SubItemNumberOfPossession(1, 1);
        StampDateManager.Instance.AddStampCard(3);
        // LOGINDAY is set to today so the restart boots to Main rather than LoginBonus.
        PlayerPrefs.SetString("LOGINDAY", DateTime.Today.ToString());
        World.Restart();
        World.Boot();

        Assert.True(NekoDateManager.Instance.GetIsReleaseFlag(2));
        // Cat 3 was never released, so its flag staying false shows the saved flags are kept per
        // ID.
        Assert.False(NekoDateManager.Instance.GetIsReleaseFlag(3));
        Assert.True(FurnituresDateManager.Instance.GetIsRelease(4));
        Assert.Equal(2, ItemDateManager.Instance.GetItemNumberOfPossession(1));
        Assert.Equal(3, StampDateManager.Instance.GetCardNum());
        Assert.True(PlayerDateManager.Instance.TutorialFlag1);

        PlayerPrefs.SetInt("TUTORIALFLAG1", 0);      // the reward tutorial (5) ends before tutorial 1 does
        PlayerDateManager.Instance.FinTutorial(5);
        World.Restart();
        World.Boot();
        // Flag 5 has to come back true after the restart even though flag 1 was cleared.
        Assert.True(PlayerDateManager.Instance.TutorialFlag5);
    }

    [Fact]
    public void A3_StaminaRecoversWithTimeAndHeartsGoAboveFive()
    {
        World.New();
        PlayerPrefs.SetInt("STAMINA", 2);
        // Eleven minutes since the trigger gives two whole 5-minute points, so stamina goes from 2
        // to 4.
        PlayerPrefs.SetString("STAMINATRIGGER", DateTime.Now.AddMinutes(-11).ToString());
        var player = World.Add<PlayerDateManager>("PlayerDateManager");
        player.SetUp();
        Assert.Equal(4, player.PlayerStamina);      // 2 + one point per 5 minutes
        Host.Step();
        // One minute into the next 5-minute period, about 4 minutes are left on the timer.
        Assert.InRange(player.Timer.TotalMinutes, 3.9, 4.1);

        player.UseStamina();
        Assert.Equal(3, player.PlayerStamina);
        // From 3, four hearts fill stamina to 5 and the 2 left over stay as hearts.
        player.AddHeart(4);
        Assert.Equal(5, player.PlayerStamina);
        Assert.Equal(2, player.HeartNum);
        player.UseStamina();                          // a heart is spent first
        Assert.Equal(1, player.HeartNum);
        Assert.Equal(5, player.PlayerStamina);

        // Both stamina 5 and one heart must come back from the save after the restart.
        World.Restart();
        player = World.Add<PlayerDateManager>("PlayerDateManager");
        player.SetUp();
        Assert.Equal(5, player.PlayerStamina);
        Assert.Equal(1, player.HeartNum);

        PlayerPrefs.SetInt("STAMINA", 3);
        PlayerPrefs.SetString("STAMINATRIGGER", DateTime.Now.ToString());
        player.SetUp();
        Assert.Equal(4, player.PlayerStamina);      // the saved heart fills stamina, once
        // After a second restart the heart must stay spent, so it fills stamina only once.
        World.Restart();
        player = World.Add<PlayerDateManager>("PlayerDateManager");
        player.SetUp();
        Assert.Equal(4, player.PlayerStamina);
        Assert.Equal(0, player.HeartNum);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void A4_RebootAndCacheClearTearDownTheManagersAndSetUpAfresh()
    {
        World.New();
        World.Boot();
        var before = PlayerDateManager.Instance;
        // The button reboots from Start. Entered isn't cleared, so the second sequence is appended
        // to the first.
        World.Add<MoveStart>("MoveStart").ButtonPush();
        World.RunUntil("Main");
        Assert.Equal(new[] { "Start", "Title", "Init", "Main", "Start", "Title", "Init", "Main" }, World.Entered);
        // A destroyed Unity object converts to false, so this checks that the old manager was torn
        // down.
        Assert.False(before);
        Assert.True(PlayerDateManager.Instance.FinSetUp);

        before = PlayerDateManager.Instance;
        bool unloaded = false;
        // When Start is entered again after the cache clear, this records whether the "datetext"
        // bundle is no longer loaded.
        World.Extra["Start"] = () => unloaded = !AssetManager.instance.IsBundleLoaded("datetext");
        World.Add<CacheClearCheck>("CacheClearCheck").CacheClearCheckButton(true);
        World.RunUntil("Main");
        // Skip(8) drops the two earlier boot sequences, leaving only the one started by the cache
        // clear.
        Assert.Equal(new[] { "CacheClear", "Start", "Title", "Init", "Main" }, World.Entered.Skip(8));
        Assert.True(unloaded);
        Assert.False(before);
        Assert.Equal(4, NekoDateManager.Instance.GetAllNekoNum());
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void A5_TheUserIDIsMadeOnceKeptAndShownByTheOptions()
    {
        World.New();
        World.Boot();
        uint id = UserIDManager.Instance.userID;
        Assert.NotEqual(0u, id);
        // The ID is stored as its decimal string under "UserID". The restart below must read it
        // back rather than make a new one.
        Assert.Equal(id.ToString(), PlayerPrefs.GetString("UserID", ""));

        World.Restart();
        World.Boot();
        Assert.Equal(id, UserIDManager.Instance.userID);
        var text = World.Add<Text>("UserID");
        World.Add<OptionMain>("Option", o =>
        {
            // Each object field gets a blank GameObject, and userIDText gets the added Text that
            // is checked below.
            o.noticeObject = new GameObject(); o.writeImageObject = new GameObject(); o.cacheClearCheckObject = new GameObject();
            o.userIDText = text;
        });
        Assert.Equal(id.ToString(), text.text);
    }

    /// <summary>
    /// The shipped version file starts with "Version:1.0.0". Equal and newer installs are expected
    /// to count as latest, an older one not, and "1.0" is expected to count as well.
    /// </summary>
    [Theory]
    [InlineData("1.0.0", true)]
    [InlineData("0.9.5", false)]
    [InlineData("1.2.0", true)]
    [InlineData("1.0", true)]
    public void A6_TheVersionIsComparedWithTheShippedFile(string installed, bool latest)
    {
        World.New();
        Application.version = installed;
        World.Add<VersionCheck>("VersionCheck");
        Host.Run(10);
        Assert.Equal(latest, VersionCheck.isLatestVersion);
    }

    [Fact]
    public void A6_AMissingVersionFileLeavesTheFlagFalse()
    {
        World.New();
        // World.New set the current directory to the project root. Moving it to the temp folder is
        // what makes the version file missing here.
        Directory.SetCurrentDirectory(Path.GetTempPath());
        World.Add<VersionCheck>("VersionCheck");
        Host.Run(10);
        Assert.False(VersionCheck.isLatestVersion);
    }

    [Fact]
    public void A7_TheLogOffTimeIsSavedWhenTheGameLosesFocus()
    {
        World.New();
        var time = World.Add<TimeDateManager>("TimeDateManager");
        var logOff = World.Add<LogOffDate>("LogOffDate");
        Host.Step();
        // Before any focus change, the date holds this fixed default.
        Assert.Equal("1/1/2015 00:00:00 AM", logOff.date);
        // Losing focus must save LOGOFF as the current time, allowing 5 seconds of slack.
        Host.Focus(false);
        var saved = DateTime.Parse(PlayerPrefs.GetString("LOGOFF", ""));
        Assert.InRange((DateTime.Now - saved).TotalSeconds, 0, 5);
        Host.Pause(true);
        // After a pause, regaining focus must load the time just saved into LastAppliFocusTime.
        Host.Focus(true);
        Assert.Equal(saved, time.LastAppliFocusTime);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void A8_TheDebugMenuOpensItsPanelsAndItsReleaseToggleChangesWhatTheManagerReads()
    {
        World.New();
        World.Boot();
        var defaultObj = new GameObject("Default");
        var main = World.Add<DebugMain>("DebugMain", m => m.defaultObj = defaultObj);
        var close = World.Add<MyButtoBase>("Close");
        main.nekoDateMain = World.Add<DebugNekoDate>("Neko", p => { p.main = main; p.button = close; });
        main.furnitureDateMain = World.Add<DebugFurnitureDate>("Furniture", p => { p.main = main; p.button = close; });
        main.stampMain = World.Add<DebugStampCardMain>("Stamp", p => { p.main = main; p.button = close; });
        var tutorial = new[] { "t1", "t2", "t3", "t4", "login", "all" }.Select(n => World.Add<Toggle>(n)).ToArray();
        main.saveDateMain = World.Add<DebugSaveDateMain>("Save", p =>
        {
            p.main = main; p.button = close;
            p.tutorialToggle = tutorial[0]; p.tutorialToggle2 = tutorial[1]; p.tutorialToggle3 = tutorial[2];
            p.tutorialToggle4 = tutorial[3]; p.loginDateToggle = tutorial[4]; p.allDateToggle = tutorial[5];
        });

        var button = World.Add<DebugMainButton>("FurnitureButton", b => { b.main = main; b.mode = DebugMain.DEBUG_MODE.FURNI_MAIN; });
        // Pushing a mode button hides the default view and shows only the chosen panel.
        button.ButtonPush();
        Assert.False(defaultObj.activeSelf);
        Assert.True(main.furnitureDateMain.gameObject.activeSelf);
        var release = World.Add<DebugFurnitureReleaseDate>("Release4", r => { r.ID = 4; r.obj = new GameObject(); });
        release.ButtonPush();
        close.ButtonPush();
        Host.Step();
        Assert.True(defaultObj.activeSelf);
        Assert.False(main.furnitureDateMain.gameObject.activeSelf);
        // SetUp reloads from the save, so furniture 4 reading released shows the debug toggle
        // wrote to the save and not just to memory.
        FurnituresDateManager.Instance.SetUp();
        Assert.True(FurnituresDateManager.Instance.GetIsRelease(4));

        foreach (var (mode, panel) in new (DebugMain.DEBUG_MODE, Component)[] {
            (DebugMain.DEBUG_MODE.NEKO_MAIN, main.nekoDateMain), (DebugMain.DEBUG_MODE.STAMP, main.stampMain), (DebugMain.DEBUG_MODE.SAVEDATE, main.saveDateMain) })
        {
            main.ChengeMode(mode);
            Assert.True(panel.gameObject.activeSelf);
        }
        tutorial[0].isOn = true;
        // Closing the save panel writes each toggle to its flag key; t1 being on stores 1 under
        // TUTORIALFLAG1.
        main.saveDateMain.Close();
        Assert.Equal(1, PlayerPrefs.GetInt("TUTORIALFLAG1", 0));

        PlayerPrefs.SetString("LOGINDAY", DateTime.Today.ToString());
        World.Add<DeleteDateButton>("DeleteLoginDay", d => d.type = DeleteDateButton.DATE_TYPE.LOGIN_DAY).ButtonPush();
        // The default "-" coming back shows the key was deleted, not overwritten.
        Assert.Equal("-", PlayerPrefs.GetString("LOGINDAY", "-"));
        var status = World.Add<TetsCanvas>("TetsCanvas", t => t.text = World.Add<Text>("StatusText"));
        var memory = World.Add<Text>("Memory");
        memory.gameObject.AddComponent<DebugText>();
        var heartButton = new GameObject("TestButton");
        // The object stays inactive while its components are added, so its scripts wake only once
        // all of them are present.
        heartButton.SetActive(false);
        heartButton.AddComponent<Button>(); heartButton.AddComponent<Image>();
        heartButton.AddComponent<TestButton>();
        heartButton.SetActive(true);
        Host.Step();
        Assert.StartsWith("App Version : 1.0.0\nAssetBundle Ver : 1", status.text.text);
        Assert.StartsWith("mono:", memory.text);
        heartButton.GetComponent<TestButton>().ButtonPush();
        // With no hearts before, one push is expected to give exactly one heart.
        Assert.Equal(1, PlayerDateManager.Instance.HeartNum);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void A8_TheDebugFlagStopsTheTitleBeforeInit()
    {
        World.New();
        // With DebugFlag set at Start, Title must stay put through 5 seconds without entering
        // Init, while AudioManager still exists.
        World.Extra["Start"] = () => World.Add<DebugMode>("DebugMode", d => { d.DebugFlag = true; d.obj = new GameObject(); });
        World.Boot("Title");
        Host.RunSeconds(5);
        Assert.DoesNotContain("Init", World.Entered);
        Assert.True(AudioManager.Instance);
    }

    [Fact]
    public void A9_TheDownloadHelperReadsAFileURL()
    {
        World.New();
        // A file URI for the shipped version file lets both download methods run without a server.
        // The copied file must match the original byte for byte as text.
        string url = new Uri(Path.Combine(World.Root, "data", "Android", "version.txt")).AbsoluteUri;
        Assert.StartsWith("Version:1.0.0", new DownloadManager().DownloadStringFromServer(url));
        string local = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
        Assert.True(new DownloadManager().DownloadFromServer(url, local));
        Assert.Equal(File.ReadAllText(Path.Combine(World.Root, "data", "Android", "version.txt")), File.ReadAllText(local));
    }
}
