/*
 * Checks the room scene and the scenes reached from it: display of cats, goods and furniture,
 * stamps, photos, camera pan and pinch, placement, the collection, the diary, the snack, tutorials
 * and canvases. Facts seed save data in the World.Room callback, drive the game through taps,
 * touches and button pushes, and read the results back from the data managers, PlayerPrefs and
 * objects found by name. Objects for loaded scenes come from builders stored in World.Extra under
 * the scene name, which must be registered before the matching LoadLevel; GoodsPositionScene and
 * IrekaeScene register them for the placement scenes. Drag turns one finger move into a began
 * touch, evenly spaced moves and an end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;
using CANVAS = MainSceneCanvesManager.MAINSCENECANVAS_TYPE;

/// <summary>
/// The class keeps no fields; facts share only the static helpers Drag, GoodsPositionScene and
/// IrekaeScene.
/// </summary>
public class RoomTests
{
    [Fact]
    public void B1_TheRoomShowsTheSavedCatsPosesFurnitureAndFriendPointsAndIsDisplayOnlyOutsideMain()
    {
        // Setup puts cat 1 in slot 0 with goods 1, cat 2 in slot 1 saved with pose 4 and a trigger
        // time of now, cat 2's friend time 250 minutes back, and furniture 4 in slot 2.
        World.Room(() =>
        {
            PlaceDateManager.Instance.SetPlaceDateNekoID(0, 1);
            PlaceDateManager.Instance.SetPlaceDateGoodsID(0, 1);
            PlaceDateManager.Instance.SetPlaceDateNekoID(1, 2);
            SaveManager.Instance.SetInt("Neko2Pose", 4, false);
            PlayerPrefs.SetString("Neko2Trigger", DateTime.Now.ToString());
            NekoDateManager.Instance.SetFriendTime(2, DateTime.Now.AddMinutes(-250));
            PlaceDateManager.Instance.SetPlaceDateFurnitureID(2, 4);
        });
        Host.Step();
        NekoObject tama = World.Cat(1), mike = World.Cat(2);
        // Exactly two cats appear, one for each placed ID.
        Assert.Equal(2, Object.FindObjectsOfType<NekoObject>().Length);
        Assert.Equal(4, mike.PoseID);
        // Pose 4 is restored from the save, and with it the Sleep trigger fires on cat 2's
        // animator; the saved pose still reads 4 afterwards.
        Assert.Contains("Sleep", mike.GetComponent<Animator>().triggers);
        Assert.Equal("neko2", mike.GetComponent<SpriteRenderer>().sprite.name);
        // Cat 1 fires Goods1, matching the goods ID 1 placed in its slot.
        Assert.Contains("Goods1", tama.GetComponent<Animator>().triggers);
        Assert.Equal(4, SaveManager.Instance.GetInt("Neko2Pose", 0, false));
        // With the friend time set 250 minutes back, the friendly point read back is 2.
        Assert.Equal(2f, NekoDateManager.Instance.GetFriendlyPoint(2));
        var furniture = Object.FindObjectsOfType<FurnitureObject>();
        Assert.Equal("furniture4", Assert.Single(furniture).GetComponent<SpriteRenderer>().sprite.name);

        // Outside Main no NekoObject exists, yet two box colliders whose names start with Neko
        // remain.
        GameManager.Instance.LoadLevel("SelectNekoPosition", 0.3f);
        World.RunUntil("SelectNekoPosition");
        Assert.Empty(Object.FindObjectsOfType<NekoObject>());
        Assert.Equal(2, Object.FindObjectsOfType<BoxCollider2D>().Count(b => b.name.StartsWith("Neko")));
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void B2_TappingACatWithAReadyStampGivesTheStampAndTheCatReacts()
    {
        World.Room(() =>
        {
            PlaceDateManager.Instance.SetPlaceDateNekoID(0, 1);
            // The setup time 130 minutes back makes cat 1's stamp ready when the room opens.
            NekoDateManager.Instance.SetSetupTime(1, DateTime.Now.AddMinutes(-130));
        });
        var tama = World.Cat(1);
        // The tap gives one stamp in total and one for cat 1, switches to the STAMP canvas, shows
        // "1", adds the Hukidashi bubble and plays meo1.
        World.Tap(tama.transform.position);
        Assert.Equal(1, StampDateManager.Instance.GetStampNum());
        Assert.Equal(1, NekoDateManager.Instance.GetStampNum(1));
        Assert.Equal(CANVAS.STAMP, MainSceneCanvesManager.Instance.NowSceneType);
        Assert.Equal("1", Object.FindObjectOfType<GetStampCanvas>().stampNumText.text);
        Assert.NotNull(tama.transform.FindChild("Hukidashi"));
        Assert.Contains("meo1", AudioManager.Instance.transform.FindChild("SE/meo1").GetComponent<AudioSource>().played);

        // Back on the default canvas and two seconds later, a second tap gives no more stamps and
        // leaves the canvas unchanged.
        MainSceneCanvesManager.Instance.OpenCanvas(CANVAS.DEFAULT);
        Host.RunSeconds(2);
        World.Tap(tama.transform.position);
        Assert.Equal(1, StampDateManager.Instance.GetStampNum());
        Assert.Equal(CANVAS.DEFAULT, MainSceneCanvesManager.Instance.NowSceneType);
    }

    [Fact]
    public void B3_HoldingACatOpensThePhotoScreenAndAShotIsSavedToTheDiary()
    {
        World.Room(() => PlaceDateManager.Instance.SetPlaceDateNekoID(0, 1));
        var tama = World.Cat(1);
        // Host.Touch takes screen coordinates, so the cat's world position is converted through
        // the main camera.
        Vector3 screen = Camera.main.WorldToScreenPoint(tama.transform.position);
        Host.Touch(screen, TouchPhase.Began);
        // The hold is checked twice: no shot screen after 1.5 seconds, but one after 2.2 seconds
        // in total, so the hold time lies between those.
        Host.RunSeconds(1.5f);
        var shot = Object.FindObjectOfType<NekoShotMain>();
        Assert.Null(shot);
        Host.RunSeconds(0.7f);
        shot = Object.FindObjectOfType<NekoShotMain>();
        Assert.True(shot.nekoShotCanvas.activeSelf);
        Assert.Equal(CANVAS.SHOT, MainSceneCanvesManager.Instance.NowSceneType);
        // The photo animator gets the same Pose integer as the held cat.
        Assert.Equal(tama.PoseID, shot.nekoAnimator.integers["Pose"]);
        Host.Touch(screen, TouchPhase.Ended);
        Host.Step();

        var camera = Object.FindObjectOfType<NekoShot>();
        // Each shot is stored in diary slot (0, n) and as a file under
        // Application.persistentDataPath; after one shot GetFreeSpace(0) returns 1.
        camera.Shot();
        Host.Step();
        string first = DiaryDateManager.Instance.GetDiaryDate(0, 0);
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, first)));
        Assert.Equal(1, DiaryDateManager.Instance.GetFreeSpace(0));
        // StandUp comes before the second shot.
        camera.StandUp();
        camera.Shot();
        Host.Step();
        string second = DiaryDateManager.Instance.GetDiaryDate(0, 1);
        Assert.NotEqual(first, second);                                   // the second photo keeps the first
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, first)) && File.Exists(Path.Combine(Application.persistentDataPath, second)));

        // Closing through a NekoShotCloseButton wired to the shot hides its canvas and returns to
        // DEFAULT.
        World.Add<NekoShotCloseButton>("Close", b => b.main = shot).ButtonPush();
        Assert.False(shot.nekoShotCanvas.activeSelf);
        Assert.Equal(CANVAS.DEFAULT, MainSceneCanvesManager.Instance.NowSceneType);
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>
    /// Feeds a began touch, then frames moved touches along a straight line, then an end; with by =
    /// (0, -100) and 10 frames the moves land at -10, -20 and so on to -100, and three more runs
    /// follow the end.
    /// </summary>
    static void Drag(Vector3 from, Vector3 by, int frames = 10)
    {
        Host.Touch(from, TouchPhase.Began);
        Host.Step();
        for (int i = 1; i <= frames; i++)
        {
            Host.Touch(from + by * (i / (float)frames), TouchPhase.Moved);
            Host.Step();
        }
        Host.Touch(from + by, TouchPhase.Ended);
        Host.Run(3);
    }

    [Fact]
    public void B4_TheRoomPansAndZoomsOnlyWhileTheSpecialFurnitureIsInUse()
    {
        World.Room();
        var cam = Camera.main;
        var center = new Vector3(320, 700, 0);
        // Without furniture 9 in use, a drag leaves the camera at (0, 0, -10).
        Drag(center, new Vector3(0, -100, 0));
        Assert.Equal(new Vector3(0, 0, -10), cam.transform.position);

        FurnituresDateManager.Instance.SetIsUsing(9, true);
        // full is the world distance a 100-pixel drag covers at the current zoom, taken before any
        // pan; the second point is 100 pixels lower, so full is positive.
        float full = cam.ScreenToWorldPoint(center).y - cam.ScreenToWorldPoint(center + new Vector3(0, -100, 0)).y;
        Host.Touch(center, TouchPhase.Began);
        Host.Run(2);                                  // the finger rests through the short check, then pans
        Drag(center, new Vector3(0, -100, 0));
        // After the drag the camera's y must equal full to three decimals, so the pan follows the
        // finger one to one in world units.
        Assert.Equal(full, cam.transform.position.y, 3);

        // Two fingers start 40 pixels apart and each moves 30 pixels outward per step: after 5
        // steps they are at 150 and 490, 340 apart.
        Host.Touches(new Touch { position = new Vector2(300, 700), phase = TouchPhase.Began }, new Touch { position = new Vector2(340, 700), phase = TouchPhase.Began });
        Host.Run(3);
        for (int i = 1; i <= 5; i++)
        {
            Host.Touches(new Touch { position = new Vector2(300 - 30 * i, 700), phase = TouchPhase.Moved }, new Touch { position = new Vector2(340 + 30 * i, 700), phase = TouchPhase.Moved });
            Host.Step();
        }
        Assert.Equal(2f, cam.orthographicSize);   // zoomed in to the limit

        FurnituresDateManager.Instance.SetIsUsing(9, false);
        var at = cam.transform.position;
        Drag(center, new Vector3(0, -100, 0));
        Assert.Equal(at, cam.transform.position);   // the special piece is out: the room stays put
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>
    /// Registers the SelectGoodsPosition builder; it must be called before that scene is loaded, as
    /// B5 does.
    /// </summary>
    static void GoodsPositionScene()
    {
        World.Extra["SelectGoodsPosition"] = () =>
        {
            var catcher = World.Add<SelectGoodsDateCatcher>("DateCatcher");
            var select = World.Prefab("SelectPosition", "SelectPosition", typeof(SelectGoodsPosition));
            var cam = GameObject.Find("Main Camera");
            var maker = World.Add<SetGoodsPositionMaker>("SetGoodsPositionMaker", m =>
            {
                m.dateCatcherObj = catcher.gameObject; m.selectObj = select;
                m.nekoObjectMakerObj = GameObject.Find("NekoObjectMaker"); m.furnitureObjectMakerObj = GameObject.Find("FurnitureObjectMaker");
                // Normal goods use the cat slots, and furniture uses the nine grid slots below.
                m.normalGoodsPos = Scenes.CatSlots;
                // Slot i sits at x = -3 + 3 × (i % 3), y = 4 - 2 × (i / 3): slot 4 is (0, 2, 0)
                // and slot 8 is (3, 0, 0).
                m.furnitureGoodsPos = Enumerable.Range(0, 9).Select(i => new Vector3(-3 + 3 * (i % 3), 4 - 2 * (i / 3), 0)).ToArray();
                // All FURNITURE_SIZE values except the first, in declaration order.
                m.furnitureSize = Enum.GetValues(typeof(FurnitureSize.FURNITURE_SIZE)).Cast<FurnitureSize.FURNITURE_SIZE>().Skip(1).ToArray();
            });
            World.Add<SelectGoodsPositionMain>("SelectGoodsPositionMain", m => { m.setGoodsPosiotionMakerObj = maker.gameObject; m.cameraMoveObj = cam; m.pinchObj = cam; });
        };
    }

    [Fact]
    public void B5_ChosenGoodsAndFurnitureGoToAMatchingSlotAndAreSaved()
    {
        // Cat 1 in slot 4 is the only placed cat.
        World.Room(() => PlaceDateManager.Instance.SetPlaceDateNekoID(4, 1));
        GoodsPositionScene();
        // The SelectGoodsDate object is made before the load, with normal goods 1 chosen.
        World.Add<SelectGoodsDate>("SelectGoodsDate", d => { d.goodsType = GoodsSelect.GOODS_TYPE.NORMAL; d.goodsID = 1; });
        GameManager.Instance.LoadLevel("SelectGoodsPosition", 0.3f);
        World.RunUntil("SelectGoodsPosition");
        var open = Object.FindObjectsOfType<SelectGoodsPosition>();
        Assert.Equal(4, Assert.Single(open).ID);     // only Tama's slot takes Tama's ball
        // Tapping the one open slot returns to Main, saves goods 1 to slot 4, marks it in use and
        // gives cat 1 that goods ID.
        World.Tap(open[0].transform.position);
        World.RunUntil("Main");
        Assert.Equal(1, PlaceDateManager.Instance.GetPlaceDateGoodsID(4));
        Assert.True(GoodsDateManager.Instance.GetIsUsing(1));
        Assert.Equal(1, World.Cat(1).GoodsID);

        // The second round picks furniture 2, which also gets exactly one open slot.
        World.Add<SelectGoodsDate>("SelectGoodsDate", d => { d.goodsType = GoodsSelect.GOODS_TYPE.FURNITURE; d.goodsID = 2; });
        GameManager.Instance.LoadLevel("SelectGoodsPosition", 0.3f);
        World.RunUntil("SelectGoodsPosition");
        open = Object.FindObjectsOfType<SelectGoodsPosition>();
        Assert.Equal(1, Assert.Single(open).ID);     // the M slot
        World.Tap(open[0].transform.position);
        World.RunUntil("Main");
        Assert.Equal(2, PlaceDateManager.Instance.GetPlaceDateFurnitureID(1));
        Assert.True(FurnituresDateManager.Instance.GetIsUsing(2));
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>
    /// Registers builders for the Irekae and SelectNekoPosition scenes; call it before loading
    /// either.
    /// </summary>
    static void IrekaeScene()
    {
        World.Extra["Irekae"] = () =>
        {
            // The Element prefab carries Image, Button and IrekaeButton, with a Using child linked
            // as usingImageObj.
            var element = Host.Prefab("Element");
            element.AddComponent<Image>();
            element.AddComponent<Button>();
            var usingImage = Host.Prefab("Using");
            usingImage.transform.SetParent(element.transform, false);
            element.AddComponent<IrekaeButton>().usingImageObj = usingImage;
            var maker = World.Add<ScrollMaker>("Maker", m => { m.makeObj = element; m.parentObj = new GameObject("Content"); });
            var images = Enumerable.Range(0, 4).Select(i => World.Add<Image>("Image" + i)).ToArray();
            // The dialog gets two dialogue and two yes sprites, one cancel sprite, all null, and
            // four images.
            var dialog = World.Add<SelectNekoDialog>("Dialog", d =>
            {
                d.dialogueSprite = new Sprite[2]; d.yesButtonSprite = new Sprite[2]; d.cancelButtonSprite = new Sprite[1];
                d.dialogueImage = images[0]; d.yesButtonImage = images[1]; d.cancelButtonImage = images[2]; d.nekoImage = images[3];
            });
            var parent = World.Add<IrekaeButtonParent>("ButtonParent", p => p.maker = maker);
            parent.main = World.Add<IrekaeMain>("IrekaeMain", m => { m.maker = maker; m.buttonParent = parent; m.dialog = dialog; }).gameObject;
            World.Add<SelectCatDate>("SelectCatDate");
        };
        World.Extra["SelectNekoPosition"] = () =>
        {
            var set = World.Prefab("SelectPosition", "SelectPosition", typeof(SelectNekoPosition));
            var cam = GameObject.Find("Main Camera");
            // The maker is built inactive so TouchCollider2D and its fields are in place before
            // the object is activated; it offers six positions from Scenes.CatSlots.
            var maker = new GameObject("SelectNekoPositionMaker");
            maker.SetActive(false);
            maker.AddComponent<TouchCollider2D>();
            var m = maker.AddComponent<SelectNekoPositionMaker>();
            m.setObj = set; m.makePosNum = 6; m.setPos = Scenes.CatSlots;
            maker.SetActive(true);
            World.Add<SelectNekoPositionMain>("SelectNekoPositionMain", s => { s.setNekoPosiotionMakerObj = maker; s.cameraMoveObj = cam; s.pinchObj = cam; });
        };
    }

    [Fact]
    public void B6_AChosenCatGoesToAFreeSlotAndAPlacedCatCanBeTakenOut()
    {
        World.Room(() =>
        {
            // Cats 1 and 2 are released; cat 1 sits in slot 0 and is in use.
            NekoDateManager.Instance.SetIsReleaseFlag(1, true);
            NekoDateManager.Instance.SetIsReleaseFlag(2, true);
            PlaceDateManager.Instance.SetPlaceDateNekoID(0, 1);
            NekoDateManager.Instance.SetIsUsing(1, true);
        });
        IrekaeScene();
        GameManager.Instance.LoadLevel("Irekae", 0.3f);
        World.RunUntil("Irekae");
        var buttons = Object.FindObjectsOfType<IrekaeButton>();
        Assert.Equal(4, buttons.Length);             // the fifth tile is the coming-soon one
        // Pushing cat 2's tile opens the dialog with ID 2, and Yes leads to SelectNekoPosition.
        buttons.Single(b => b.ID == 2).ButtonPusu();
        var dialog = Object.FindObjectOfType<SelectNekoDialog>();
        Assert.Equal(2, dialog.ID);
        World.Add<SelectCatDialog_yes>("Yes", y => y.dialogObj = dialog.gameObject).ButtonPush();
        World.RunUntil("SelectNekoPosition");

        var free = Object.FindObjectsOfType<SelectNekoPosition>();
        // Five of the six positions are free because slot 0 holds cat 1.
        Assert.Equal(5, free.Length);
        World.Tap(free.Single(f => f.ID == 3).transform.position);
        World.RunUntil("Main");
        Assert.Equal(2, PlaceDateManager.Instance.GetPlaceDateNekoID(3));
        Assert.True(NekoDateManager.Instance.GetIsUsing(2));
        // Assert.True on the cat goes through the Unity object's bool conversion, so it only
        // checks that cat 2 now exists in the room.
        Assert.True(World.Cat(2));

        GameManager.Instance.LoadLevel("Irekae", 0.3f);
        World.RunUntil("Irekae");
        // Pushing placed cat 1's tile and then Yes takes it out: no longer in use, in no slot, and
        // the dialog hidden.
        Object.FindObjectsOfType<IrekaeButton>().Single(b => b.ID == 1).ButtonPusu();
        dialog = Object.FindObjectOfType<SelectNekoDialog>();
        World.Add<SelectCatDialog_yes>("Yes", y => y.dialogObj = dialog.gameObject).ButtonPush();
        Assert.False(NekoDateManager.Instance.GetIsUsing(1));
        Assert.DoesNotContain(Enumerable.Range(0, 6), i => PlaceDateManager.Instance.GetPlaceDateNekoID(i) == 1);
        Assert.False(dialog.gameObject.activeSelf);
        Host.Step();
        // Compared as a sequence, so any extra in-use cat place entry fails.
        Assert.Equal(new[] { "NekoPlaceDate4" }, Object.FindObjectsOfType<PlaceDate>().Where(p => p.isUsing && p.name.StartsWith("NekoPlaceDate")).Select(p => p.name));

        Object.FindObjectsOfType<IrekaeButton>().Single(b => b.ID == 3).ButtonPusu();   // not released: no dialog
        Assert.False(dialog.gameObject.activeSelf);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void B7_TheCollectionShowsReleasedEntriesAndTheNewBadgeClearsOnceSeen()
    {
        World.Room();
        // The badge object is activated only after its components exist; with nothing newly
        // released its image stays off.
        var badgeObj = new GameObject("MoveCollectionButton");
        badgeObj.SetActive(false);
        var badgeImage = badgeObj.AddComponent<Image>();
        badgeObj.AddComponent<Button>();
        var badge = badgeObj.AddComponent<MoveCollectionButton>();
        badgeObj.SetActive(true);
        Host.Step();
        Assert.False(badgeImage.enabled);
        // Releasing cat 2 turns the badge image on within two runs.
        NekoDateManager.Instance.SetIsReleaseFlag(2, true);
        Host.Run(2);
        Assert.True(badgeImage.enabled);

        World.Extra["Collection"] = () =>
        {
            var element = Host.Prefab("Element");
            var image = element.AddComponent<Image>();
            element.AddComponent<Button>();
            element.AddComponent<CollectonButton>().image = image;
            var maker = World.Add<ScrollMaker>("Maker", m => { m.makeObj = element; m.parentObj = new GameObject("Content"); });
            var photo = World.Add<CollectionPhoto>("Photo", p => p.image = World.Add<Image>("PhotoImage"));
            // The coming-soon sprite is named "comingsoon" so the last tile can be recognized by
            // name.
            var parent = World.Add<CollectionButtonParent>("ButtonParent", p => { p.maker = maker; p.comingSoon = new Sprite { name = "comingsoon" }; });
            parent.mainObj = World.Add<CollectionMain>("CollectionMain", m => { m.maker = maker; m.buttonParent = parent; m.photo = photo; }).gameObject;
        };
        // Opening the collection through the badge clears IsNewRelease.
        badge.ButtonPush();
        World.RunUntil("Collection");
        Assert.False(CollectionDateManager.Instance.IsNewRelease);
        var maker = Object.FindObjectOfType<ScrollMaker>();
        // Five tiles: the last shows the coming-soon sprite and has no CollectonButton, and tile 1
        // shows cat 2's select sprite.
        Assert.Equal(5, maker.elementObj.Length);
        Assert.Equal("comingsoon", maker.elementObj[4].GetComponent<Image>().sprite.name);
        Assert.Null(maker.elementObj[4].GetComponent<CollectonButton>());
        Assert.Equal("neko2_select", maker.elementObj[1].GetComponent<Image>().sprite.name);

        var photo = GameObject.Find("Photo");
        Assert.Null(photo);
        // Tile 0 opens no photo here; tile 1 opens it with cat 2's photo sprite.
        maker.elementObj[0].GetComponent<CollectonButton>().ButtonPusu();
        Assert.Null(GameObject.Find("Photo"));
        maker.elementObj[1].GetComponent<CollectonButton>().ButtonPusu();
        Assert.Equal("neko2_photo", GameObject.Find("PhotoImage").GetComponent<Image>().sprite.name);
        Assert.NotNull(GameObject.Find("Photo"));
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void B8_TheDiaryButtonShowsItsEntry()
    {
        // Diary entry (0, 2) holds a file name string.
        World.Room(() => DiaryDateManager.Instance.SetDiaryDate(0, 2, "Test1111.png"));
        var diary = new GameObject("Diary");
        var select = new GameObject("Select");
        var text = World.Add<Text>("DiaryText");
        var book = World.Add<PictourialBookMain>("PictourialBook", b => { b.pageObj = new[] { diary, select }; b.diaryText = text; });
        // The button with ID 2 switches the book to the diary page, hides the select page and
        // shows the stored string.
        World.Add<DairyButton>("DairyButton", b => { b.mainObj = book.gameObject; b.ID = 2; }).ButtonPush();
        Assert.True(diary.activeSelf);
        Assert.False(select.activeSelf);
        Assert.Equal("Test1111.png", text.text);
    }

    [Fact]
    public void B9_AtMostOneCatGoesToTheSnack()
    {
        World.Room(() =>
        {
            // Both cats are saved with pose 5 and a trigger time of now.
            PlaceDateManager.Instance.SetPlaceDateNekoID(3, 1);
            PlaceDateManager.Instance.SetPlaceDateNekoID(4, 2);
            foreach (int id in new[] { 1, 2 })
            {
                SaveManager.Instance.SetInt("Neko" + id + "Pose", 5, false);
                PlayerPrefs.SetString("Neko" + id + "Trigger", DateTime.Now.ToString());
            }
        });
        Host.Step();
        // Exactly one of them fires Snack, keeps pose 5, sits at eatNekoPosition, and Snack
        // reports a cat eating.
        var eating = new[] { World.Cat(1), World.Cat(2) }.Where(c => c.GetComponent<Animator>().triggers.Contains("Snack")).ToArray();
        Assert.Equal(5, Assert.Single(eating).PoseID);
        Assert.Equal(Snack.Instance.eatNekoPosition, eating[0].transform.localPosition);
        Assert.True(Snack.Instance.IsEatNeko);

        // the snack out, as the room's scene sets it: the cats that do not eat take the snack odds, 70 / 30 / never asleep
        World.Extra["Main"] = () => World.Set(Snack.Instance, "isSnackLocate", true);
        var poses = new List<int>();
        // Forty restarts, with the trigger keys deleted before each; in any restart at most one
        // cat may sit at the snack.
        for (int i = 0; i < 40; i++)
        {
            foreach (int id in new[] { 1, 2 }) PlayerPrefs.DeleteKey("Neko" + id + "Trigger");
            World.Restart();
            World.Boot();
            var cats = new[] { World.Cat(1), World.Cat(2) };
            Assert.True(cats.Count(c => c.transform.localPosition == Snack.Instance.eatNekoPosition) <= 1);
            // The poses of cats away from the snack are collected; at least one cat per restart is
            // away, so there are at least 40 samples.
            poses.AddRange(cats.Where(c => c.transform.localPosition != Snack.Instance.eatNekoPosition).Select(c => c.PoseID));
        }
        // With the 70 / 30 odds stated above, missing pose 2 in 40 draws has a chance of 0.7^40,
        // about 6 in ten million; pose 4 must never appear.
        Assert.Contains(1, poses);
        Assert.Contains(2, poses);
        Assert.DoesNotContain(4, poses);
    }

    [Fact]
    public void B10_TheRoomTutorialsShowTheirImagesInTurnAndEndWithFinTutorial()
    {
        World.New();
        // Six arrow objects are passed to the main tutorial.
        var arrows = Enumerable.Range(0, 6).Select(i => new GameObject("Arrow" + i)).ToArray();
        Button[] buttons = null;
        World.Extra["Main"] = () =>
        {
            // Twelve buttons, and the same two tutorial images used for all four tutorial arrays.
            buttons = Enumerable.Range(0, 12).Select(i => World.Add<Button>("Button" + i)).ToArray();
            var images = new[] { World.TutorialPrefab<TutorialImage>("Image1"), World.TutorialPrefab<TutorialImage>("Image2") };
            World.Add<MainTutorial>("MainTutorial", t =>
            {
                t.menuCanvasObj = MainSceneCanvesManager.Instance.menuCanvasObj; t.buttons = buttons; t.arrowObj = arrows;
                t.tutorialObj = images; t.tutorialObj2 = images; t.tutorialObj3 = images; t.tutorialObj4 = images;
            });
        };
        World.Boot();
        // Booting releases cat 1 and starts the first tutorial with button 0 locked.
        Assert.True(NekoDateManager.Instance.GetIsReleaseFlag(1));
        Assert.False(buttons[0].enabled);
        Assert.NotNull(GameObject.Find("Tutorial1_1"));
        // Each tap moves to the next image: Tutorial1_1 gives way to Tutorial1_2, and after it
        // buttons 0 and 3 open while button 1 stays locked.
        World.TapTutorial();
        Assert.Null(GameObject.Find("Tutorial1_1"));
        Assert.NotNull(GameObject.Find("Tutorial1_2"));
        World.TapTutorial();
        Assert.True(buttons[0].enabled && buttons[3].enabled);
        Assert.False(buttons[1].enabled);

        GameManager.Instance.LoadLevel("Collection", 0.3f);
        World.RunUntil("Collection");
        // The Collection scene gets a camera, a keyboard manager, two scroll rects and a diary
        // tutorial image placed at (0, 3, 0).
        Scenes.Camera();
        World.Add<KeyBoardManager>("KeyBoardManager");
        var scrolls = new[] { World.Add<ScrollRect>("Scroll1"), World.Add<ScrollRect>("Scroll2") };
        var diaryImage = (GameObject)Object.Instantiate(World.Prefab("DiaryImage", "Tutorial"));
        diaryImage.transform.position = new Vector3(0, 3, 0);
        World.Add<DiaryTutorial>("DiaryTutorial", d =>
        {
            d.gameObject.AddComponent<TouchCollider2D>();
            d.tutorialObj = diaryImage; d.selectNekObj = d.pictourialBookObj = d.diaryBookObj = new GameObject("Book");
            d.arrowObj = new[] { new GameObject("A0"), new GameObject("A1"), new GameObject("A2") };
            d.scrollRectcmp1 = scrolls[0]; d.scrollRectcmp2 = scrolls[1];
        });
        // Vertical scrolling stays locked until the tutorial image is tapped.
        Assert.False(scrolls[0].vertical);
        World.TapTutorial();
        Assert.Null(GameObject.Find("DiaryTutorial"));
        Assert.True(scrolls[0].vertical && scrolls[1].vertical);   // the lists scroll again
        GameManager.Instance.LoadLevel("Main", 0.3f);
        World.RunUntil("Main");
        // Two more taps in Main end the first tutorial: flag set, three of item 1, three
        // donyatsubou, and every button enabled.
        World.TapTutorial();
        World.TapTutorial();
        Assert.True(PlayerDateManager.Instance.TutorialFlag1);
        Assert.Equal(3, ItemDateManager.Instance.GetItemNumberOfPossession(1));
        Assert.Equal(3, ChargeItemManager.GetInstance().GetDonyatsubouCount());
        Assert.All(buttons, b => Assert.True(b.enabled));

        // The goods and stamp tutorials each end after one tap and set their flags; one frame
        // later GoodsTutorial is gone.
        World.Add<GoodsTutorial>("GoodsTutorial", g => g.tutorialImageObj = World.TutorialPrefab<GoodsTutorialImage>("GoodsImage"));
        World.TapTutorial();
        Assert.True(PlayerDateManager.Instance.TutorialFlag2);
        Object.Instantiate(World.TutorialPrefab<StampTutorialImage>("StampImage"));
        World.TapTutorial();
        Assert.True(PlayerDateManager.Instance.TutorialFlag4);
        Host.Step();
        Assert.Null(GameObject.Find("GoodsTutorial"));
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void B11_TheCanvasesOpenAndCloseAndTheMenuStopsTheRoomsTouches()
    {
        // Same seeds as B2, so cat 1 has a stamp ready.
        World.Room(() =>
        {
            PlaceDateManager.Instance.SetPlaceDateNekoID(0, 1);
            NekoDateManager.Instance.SetSetupTime(1, DateTime.Now.AddMinutes(-130));
        });
        var menu = GameObject.Find("MenuCanvas");
        Assert.Null(menu);
        // While the menu canvas is open, tapping the cat gives no stamp.
        World.Add<MainOpenCanvasButton>("MenuButton", b => b.type = CANVAS.MENU).ButtonPush();
        Assert.Equal(CANVAS.MENU, MainSceneCanvesManager.Instance.NowSceneType);
        Assert.NotNull(GameObject.Find("MenuCanvas"));
        World.Tap(World.Cat(1).transform.position);
        Assert.Equal(0, StampDateManager.Instance.GetStampNum());

        // After closing, the same tap gives the stamp.
        World.Add<MainOpenCanvasButton>("CloseButton", b => b.type = CANVAS.DEFAULT).ButtonPush();
        Assert.Null(GameObject.Find("MenuCanvas"));
        World.Tap(World.Cat(1).transform.position);
        Assert.Equal(1, StampDateManager.Instance.GetStampNum());

        var content = new GameObject("Content");
        var maker = World.Add<ScrollMaker>("Maker", m => { m.makeObj = new GameObject("Tile"); m.parentObj = content; m.elementSpace = new Vector2(100, 120); m.elementStart = new Vector2(50, 60); });
        // The asserted numbers fit a two-column layout for 5 elements in 3 rows: element 4 is row
        // 2, column 0, so x = 50 and y = -(60 + 2 × 120) = -300, and the content height is 60 × 2
        // + 120 × 3 = 480.
        maker.OnCreate(5, 3, 2);
        Assert.Equal(new Vector3(50, -300, 0), maker.elementObj[4].transform.localPosition);
        Assert.Equal(60 * 2 + 120 * 3, ((RectTransform)content.transform).sizeDelta.y);

        // The view is 200 tall and the content 480, so the scroll range is 280.
        var view = new GameObject("View");
        ((RectTransform)view.transform).sizeDelta = new Vector2(100, 200);
        var slider = World.Add<Slider>("Slider");
        slider.gameObject.AddComponent<ScrollBarPointer>();
        var pointer = slider.GetComponent<ScrollBarPointer>();
        pointer.scrollRectRectTransform = (RectTransform)view.transform;
        pointer.scrollObjectRectTransform = (RectTransform)content.transform;
        Host.Step();
        // A slider value of 0.5 puts the list at 280 × 0.5 = 140.
        slider.value = 0.5f;                                  // the bar moves the list
        Host.Step();
        Assert.Equal((480 - 200) * 0.5f, ((RectTransform)content.transform).anchoredPosition.y);
        ((RectTransform)content.transform).anchoredPosition = new Vector2(0, 280);   // the list moves the bar
        Host.Step();
        Assert.Equal(1f, slider.value);

        // STATIC_FIRST moves the new child to index 0 under Content.
        World.Add<SetHierarchySibling>("Last", h => h.controlMode = SetHierarchySibling.Control_Mode.STATIC_FIRST, content.transform);
        Host.Step();
        Assert.Equal("Last", content.transform.GetChild(0).name);
        // TouchIgnor rejects the raycast at (0, 0).
        Assert.False(new TouchIgnor().IsRaycastLocationValid(new Vector2(0, 0), Camera.main));
        // The bubble from the tap above is still there, and gone after 1.2 seconds.
        Assert.NotNull(World.Cat(1).transform.FindChild("Hukidashi"));
        Host.RunSeconds(1.2f);
        Assert.Null(World.Cat(1).transform.FindChild("Hukidashi"));   // the bubble goes by itself

        var keyboard = World.Add<KeyBoardManager>("KeyBoardManager");
        keyboard.OpenKeyBoard();
        Assert.True(keyboard.IsOpenKeyBoard);
        // Marking the last opened keyboard done closes it after one frame.
        TouchScreenKeyboard.last.done = true;
        Host.Step();
        Assert.False(keyboard.IsOpenKeyBoard);
        Assert.Empty(Host.Exceptions);
    }
}
