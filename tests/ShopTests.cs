/*
 * Drives the shop-side game systems inside a simulated Unity host and checks their visible
 * effects: the daily login bonus, stamp cards and their exchange, the bought currency and what it
 * trades for, presents, options, sound, scene buttons and the stamina gauge. Each test starts from
 * World.Room, builds only the objects it needs with World.Add, Scenes.Box or the helper methods,
 * then advances frames with Host.Step, Host.Run or Host.RunSeconds. Assertions read manager
 * singletons, PlayerPrefs and SaveManager values, and the active state of game objects. Where
 * state must persist, World.Restart followed by World.Boot reloads everything before checking
 * again.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class ShopTests
{
    /// <summary>
    /// Stores the bonus day and a last login of yesterday, then restarts and boots into LoginBonus,
    /// so the boot sees a new day. The date is written with DateTime.ToString and read back with
    /// DateTime.Parse, so both use the current culture's format.
    /// </summary>
    static void Login(int bonusLoginDay)
    {
        PlayerPrefs.SetInt("BONUSLOGINDAY", bonusLoginDay);
        PlayerPrefs.SetString("LOGINDAY", DateTime.Today.AddDays(-1).ToString());
        World.Restart();
        World.Boot("LoginBonus");
    }

    [Fact]
    public void C1_TheLoginBonusGivesTheDaysRewardAdvancesTheDayAndGoesToMain()
    {
        World.Room();
        // Set before the login so the check below can show that a new-day login resets the
        // advertisement counter from 2 to 0.
        PlayerPrefs.SetInt("CountOfPlayMovie", 2);
        // The stored day 3 becomes 4 after the login, and the day-four reward is the one checked
        // next.
        Login(3);
        Assert.Equal(1, PlayerDateManager.Instance.HeartNum);       // day 4: a heart, above full stamina
        // The lambda returns a GameObject, which Unity converts to bool, so only markers that Find
        // returns are counted; Find misses inactive ones. Four of Day1 to Day7 being found means
        // days 1 to 4 are shown.
        Assert.Equal(4, Enumerable.Range(1, 7).Count(d => GameObject.Find("Day" + d)));
        Assert.Equal("ハート", GameObject.Find("BonusText").GetComponent<Text>().text);
        Assert.Equal(4, PlayerPrefs.GetInt("BONUSLOGINDAY", 0));
        Assert.Equal(DateTime.Today, DateTime.Parse(PlayerPrefs.GetString("LOGINDAY", "")));
        Assert.Equal(0, AdvertisementManager.GetInstance().countOfPlayMovie);

        // A click at time zero is ignored; input only counts after more than a second of waiting.
        World.Click(new Vector3(0, 0, 0));                                   // too early: nothing
        Host.RunSeconds(1.1f);
        // A touch is handled like the mouse click, and it is what leads on to Main.
        World.Tap(new Vector3(0, 0, 0));                                     // a finger leaves it too
        World.RunUntil("Main");

        // Stored day 6 is the seventh day: it grants one unit of the currency and wraps the stored
        // day to 0, so the cycle is seven days long.
        Login(6);
        Assert.Equal(1, ChargeItemManager.GetInstance().GetDonyatsubouCount());   // day 7: the currency
        Assert.Equal(0, PlayerPrefs.GetInt("BONUSLOGINDAY", -1));
        // Day 0 starts the cycle again, and its first reward is one of item 1.
        Login(0);
        Assert.Equal(1, ItemDateManager.Instance.GetItemNumberOfPossession(1));
        // Host.Exceptions gathers anything thrown during the frames above; an empty list means no
        // scene load or input handler threw.
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void C2_TheStampCardShowsTheStampsAndTheCardsAreCounted()
    {
        World.Room();
        // Three stamps before the card window exists, so it must read the current count when it
        // opens.
        for (int i = 0; i < 3; i++) StampDateManager.Instance.AddStamp();
        var canvas = new GameObject("StampCanvas");
        var stamps = Enumerable.Range(0, 6).Select(i => new GameObject("Stamp" + i)).ToArray();
        // Six stamp slots, one per stamp on a card; the canvas stays hidden until the check button
        // opens it.
        var check = World.Add<StampCheck>("StampCheck", s => { s.canvasObj = canvas; s.stampObjs = stamps; });
        var cards = World.Add<Text>("Cards");
        cards.gameObject.AddComponent<StampCardNumText>();
        Host.Step();
        Assert.False(canvas.activeSelf);
        World.Add<CheckStampButton>("CheckStamp", b => b.checkwin = check).ButtonPush();
        Assert.True(canvas.activeSelf);
        // The slots light up in order, one per stamp: three stamps give the first three.
        Assert.Equal(new[] { true, true, true, false, false, false }, stamps.Select(s => s.activeSelf));

        // 3 + 3 = 6 stamps fill one card, which the card counter shows after a frame.
        for (int i = 0; i < 3; i++) StampDateManager.Instance.AddStamp();   // the sixth stamp fills a card
        Host.Step();
        Assert.Equal("1", cards.text);
        // The count restarts from zero when a card fills, so the seventh stamp leaves the stamp
        // count at 1.
        StampDateManager.Instance.AddStamp();
        Assert.Equal(1, StampDateManager.Instance.GetStampNum());

        var window = Scenes.Box("Window", "CheckWindow", new Vector3(0, 3, 0));
        window.SetActive(true);
        // Tapping the active check window closes the stamp canvas again.
        World.Tap(window.transform.position);
        Assert.False(canvas.activeSelf);
    }

    /// <summary>
    /// Builds the exchange screen. The Element prefab carries an Image, a Button and a
    /// KoukanButton, with the Exchanged and Cost children wired as its released marker and cost
    /// text. ScrollMaker clones it under Content, KoukanCheck is the confirm window, and
    /// KoukanButtonParent fills the tiles, using the comingsoon sprite for unused ones. Two frames
    /// run so the tiles are filled before the parts are returned.
    /// </summary>
    static (KoukanMain main, ScrollMaker maker, KoukanCheck check) Koukan()
    {
        var element = Host.Prefab("Element");
        element.AddComponent<Image>();
        element.AddComponent<Button>();
        var exchanged = Host.Prefab("Exchanged");
        // Passing false keeps the child's local position rather than its world position.
        exchanged.transform.SetParent(element.transform, false);
        var cost = Host.Prefab("Cost");
        cost.transform.SetParent(element.transform, false);
        var button = element.AddComponent<KoukanButton>();
        button.exchangeObj = exchanged;
        button.cost = cost.AddComponent<Text>();
        var maker = World.Add<ScrollMaker>("Maker", m => { m.makeObj = element; m.parentObj = new GameObject("Content"); });
        var costText = World.Add<Text>("CostText");
        var costString = costText.gameObject.AddComponent<UITextString>();
        var check = World.Add<KoukanCheck>("KoukanCheck", k => { k.checkItemImage = World.Add<Image>("CheckImage"); k.costTextString = costString; k.text = World.Add<Text>("CheckText"); });
        var parent = World.Add<KoukanButtonParent>("Buttons", p => { p.maker = maker; p.exchangeCheckCanvasObj = check.gameObject; p.comingSoon = new Sprite { name = "comingsoon" }; });
        var main = World.Add<KoukanMain>("KoukanMain", m => { m.makerObj = maker.gameObject; m.buttonsObj = parent.gameObject; });
        Host.Run(2);
        return (main, maker, check);
    }

    [Fact]
    public void C3_TheExchangePaysStampCardsForItemsAndFurnitureAndRefusesWhenShort()
    {
        // Two stamp cards are added as part of the room setup, before the exchange screen is
        // built.
        World.Room(() => StampDateManager.Instance.AddStampCard(2));
        var (main, maker, check) = Koukan();
        Assert.Equal(12, maker.elementObj.Length);
        Assert.Equal(1, maker.elementObj[0].GetComponent<KoukanButton>().ID);
        // Twelve tiles are made. The last one shows the comingsoon sprite and has no KoukanButton,
        // so it cannot be pushed.
        Assert.Equal("comingsoon", maker.elementObj[11].GetComponent<Image>().sprite.name);
        Assert.Null(maker.elementObj[11].GetComponent<KoukanButton>());

        // Item 1 costs one card. The window shows "1", and Yes takes 2 − 1 = 1 card, gives the
        // item and closes the window.
        maker.elementObj[0].GetComponent<KoukanButton>().ButtonPush();     // item 1, one card
        Assert.True(check.gameObject.activeSelf);
        Assert.Equal("1", GameObject.Find("CostText").GetComponent<Text>().text);
        World.Add<KoukanYes>("Yes", y => y.exchengeCheck = check).ButtonPush();
        Assert.Equal(1, ItemDateManager.Instance.GetItemNumberOfPossession(1));
        Assert.Equal(1, StampDateManager.Instance.GetCardNum());
        Assert.False(check.gameObject.activeSelf);

        // Found by ID because the order can change. The `b &&` test skips the tile with no
        // KoukanButton, whose missing component converts to false.
        var chest = maker.elementObj.Select(e => e.GetComponent<KoukanButton>()).First(b => b && b.ID == 4);
        chest.ButtonPush();                                               // two cards: too few
        // One card held against a cost of two: Yes shows the error log message and leaves both the
        // furniture and the card count unchanged.
        World.Add<KoukanYes>("Yes2", y => y.exchengeCheck = check).ButtonPush();
        Assert.Equal("スタンプカードが足りません", Object.FindObjectOfType<ErrorLog>().text.text);
        Assert.False(FurnituresDateManager.Instance.GetIsRelease(4));
        Assert.Equal(1, StampDateManager.Instance.GetCardNum());
        // No closes the window without spending anything.
        World.Add<KoukanCheckNO>("No", n => n.exchengeCheck = check).ButtonPush();
        Assert.False(check.gameObject.activeSelf);

        // Adding one card gives two, which is enough for the chest this time.
        StampDateManager.Instance.AddStampCard(1);
        maker.elementObj.Select(e => e.GetComponent<KoukanButton>()).First(b => b && b.ID == 4).ButtonPush();
        World.Add<KoukanYes>("Yes3", y => y.exchengeCheck = check).ButtonPush();
        Assert.True(FurnituresDateManager.Instance.GetIsRelease(4));
        Host.Step();
        // After a frame the tile's Exchanged marker is active, marking the furniture as already
        // released.
        Assert.True(chest.exchangeObj.activeSelf);                        // released: no second exchange

        // 0 + 6 cards pay for furniture 9; the sort that follows reorders every tile.
        StampDateManager.Instance.AddStampCard(6);
        maker.elementObj.Select(e => e.GetComponent<KoukanButton>()).First(b => b && b.ID == 9).ButtonPush();
        World.Add<KoukanYes>("Yes4", y => y.exchengeCheck = check).ButtonPush();
        main.KoukanSort();
        // After the sort, element 0 is furniture with ID 1. IDs are counted per type, so furniture
        // 1 and item 1 are different entries.
        Assert.Equal(1, maker.elementObj[0].GetComponent<KoukanButton>().ID);   // furniture S first now
        Assert.Equal(KoukanMain.EXCHANGE_TYPE.FURNITURE, maker.elementObj[0].GetComponent<KoukanButton>().type);
        var tile = maker.elementObj[7].GetComponent<KoukanButton>();
        // Furniture 9 sits at index 7 with its released marker shown.
        Assert.True(tile.ID == 9 && tile.exchangeObj.activeSelf);
        // Tiles are reused rather than rebuilt: a second sort refills the same KoukanButton, so
        // the tile object that held furniture 9 now holds an item.
        main.KoukanSort();                                                // item 1 takes the window's tile
        Assert.Equal(KoukanMain.EXCHANGE_TYPE.ITEM, tile.type);
        tile.ButtonPush();
        World.Add<KoukanYes>("Yes5", y => y.exchengeCheck = check).ButtonPush();
        // A count of 2 means this item had already been received once, which is item 1 from the
        // first exchange.
        Assert.Equal(2, ItemDateManager.Instance.GetItemNumberOfPossession(tile.ID));
    }

    [Fact]
    public void C4_TheCurrencyIsKeptAndSpendingAsksFirstAndRefusesWhenShort()
    {
        World.Room();
        // The checker answers the confirmation dialog that spending opens, through Yes and No.
        var checker = World.Checker();
        ChargeItemManager.GetInstance().AddDonyatsubouCount(1);
        var gage = World.Add<DonyatuGage>("DonyatuGage", g => g.text = World.Add<Text>("Count"));
        // The gauge shows the count as soon as it is added.
        Assert.Equal("1", gage.text.text);

        bool called = false;
        // A cost of 2 with only 1 held opens the not-enough dialog instead of the trade dialog.
        UseDonyatsubouChecker.CheckToUseDonyatsubou(UseDonyatsubouChecker.UseType.TradeHeart, 2, null, () => called = true);
        Assert.Equal("BackImage/NotEnoughDonyatsubou Button/NotEnoughDonyatsubou", World.Shown());
        // Answering No ends the check and never runs the callback.
        checker.No();
        Assert.False(UseDonyatsubouChecker.isChecking);

        ChargeItemManager.GetInstance().AddDonyatsubouCount(2);
        // With 1 + 2 = 3 held, the same request opens the trade dialog.
        UseDonyatsubouChecker.CheckToUseDonyatsubou(UseDonyatsubouChecker.UseType.TradeHeart, 2, null, () => called = true);
        Assert.Equal("BackImage/Heart Button/Trade", World.Shown());
        // Yes runs the callback and takes 3 − 2 = 1. The new count is saved under "ChargeItem",
        // and the gauge catches up after about a second.
        checker.Yes();
        Assert.True(called);
        Assert.Equal(1, ChargeItemManager.GetInstance().GetDonyatsubouCount());
        Assert.Equal(1, SaveManager.Instance.GetInt("ChargeItem", -1, false));
        Host.RunSeconds(1.1f);
        Assert.Equal("1", gage.text.text);

        // After a restart the saved count of 1 is loaded again.
        World.Restart();
        World.Boot();
        Assert.Equal(1, ChargeItemManager.GetInstance().GetDonyatsubouCount());
    }

    [Fact]
    public void C5_CurrencyIsTradedForHeartsOrStampCardsAfterTheChecksYes()
    {
        // One stamina point is spent during setup, leaving room for the heart trade.
        World.Room(() => PlayerDateManager.Instance.UseStamina());
        var checker = World.Checker();
        ChargeItemManager.GetInstance().AddDonyatsubouCount(3);
        // The canvas is inactive while its three pages are added, and Unity delays Awake until it
        // is activated. The component therefore wakes with its children already in place.
        var trade = new GameObject("TradeCanvas");
        trade.SetActive(false);
        foreach (var n in new[] { "Heart", "StampCard", "Cancel" }) new GameObject(n).transform.SetParent(trade.transform, false);
        var tradeCanvas = trade.AddComponent<TradeCanvas>();
        trade.SetActive(true);
        var gage = Scenes.Box("StaminaGage", "Default", new Vector3(0, 4, 0));
        var staminaGage = gage.AddComponent<StaminaGage>();
        staminaGage.text = World.Add<Text>("Time");
        staminaGage.trade = tradeCanvas;
        gage.SetActive(true);
        Host.Run(2);

        // Tapping the stamina gauge opens the trade canvas on its Heart page.
        World.Tap(gage.transform.position);
        Assert.NotNull(GameObject.Find("TradeCanvas/Heart"));
        World.Add<TradeButton>("TradeHeart", b => b.seName = "005").PushButton("heart1");
        Assert.Equal("BackImage/Heart Button/Trade", World.Shown());
        // A second push while the dialog is still asking is ignored. Only one trade happens: 3 → 2
        // units, and stamina is restored to 5.
        World.Add<TradeButton>("Again", b => b.seName = "005").PushButton("card1");   // ignored while asking
        checker.Yes();
        Assert.Equal(5, PlayerDateManager.Instance.PlayerStamina);
        Assert.Equal(2, ChargeItemManager.GetInstance().GetDonyatsubouCount());

        // This button switches the canvas to the StampCard page; one unit buys one stamp card, 2 →
        // 1.
        World.Add<DonyatuTradeStampButton>("TradeStamp", b => b.trade = tradeCanvas).ButtonPush();
        Assert.NotNull(GameObject.Find("TradeCanvas/StampCard"));
        World.Add<TradeButton>("TradeCard", b => b.seName = "005").PushButton("card1");
        Assert.Equal("BackImage/Stamp Button/Trade", World.Shown());
        checker.Yes();
        Assert.Equal(1, StampDateManager.Instance.GetCardNum());
        Assert.Equal(1, ChargeItemManager.GetInstance().GetDonyatsubouCount());

        // Cancel hides the canvas, so Find no longer returns its children.
        World.Add<TradeCancelButton>("Cancel", b => { b.tradeCanvas = tradeCanvas; b.seName = "005"; }).PushButton();
        Assert.Null(GameObject.Find("TradeCanvas/Cancel"));
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void C6_BuyingCurrencyGoesThroughTheStoreWhichAnswersUnpaid()
    {
        World.Room();
        World.Checker();
        var gage = Scenes.Box("DonyatuGage", "Default", new Vector3(0, 4, 0));
        gage.AddComponent<DonyatuGage>().text = World.Add<Text>("Count");
        gage.SetActive(true);
        // The purchase opened from the gauge is answered as unpaid by the store: nothing is added
        // and the failure message is logged.
        World.Tap(gage.transform.position);
        UseDonyatsubouChecker.Instance.OpenPurchase();
        Assert.Equal(0, ChargeItemManager.GetInstance().GetDonyatsubouCount());
        Assert.Contains(Host.Log, l => l.Contains("donayatubouの購入に失敗しました"));

        // the paid path, as the store would call it
        var purchaser = (Purchaser)typeof(ChargeItemManager).GetField("purchaser", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(ChargeItemManager.GetInstance());
        purchaser.ProcessPurchase(new PurchaseEventArgs(purchaser.GetProduct("donayatubou")));
        Assert.Equal(3, ChargeItemManager.GetInstance().GetDonyatsubouCount());
    }

    /// <summary>
    /// Adds a PresentData under the table and sets its private fields through World.Set. Each
    /// present grants 2 of the currency and lasts until 31 December of the given year. No user list
    /// means an empty one.
    /// </summary>
    static PresentData Present(Transform table, string name, PresentData.TargetPlatform platform, PresentData.PresentCondition condition, int year, uint[] users = null)
    {
        var data = World.Add<PresentData>(name, null, table);
        World.Set(data, "_presentName", name);
        World.Set(data, "_category", PresentData.PresentItemCategory.Donyatsubou);
        World.Set(data, "_presentNum", 2);
        World.Set(data, "_platform", platform);
        World.Set(data, "_condition", condition);
        World.Set(data, "_limitYear", year);
        World.Set(data, "_limitMonth", 12);
        World.Set(data, "_limitDay", 31);
        World.Set(data, "_presentUserIDList", users ?? new uint[0]);
        return data;
    }

    /// <summary>
    /// The table stays inactive until all six presents are its children, so PresentDataTable sees
    /// them all when the table is activated. Three frames let the ItemPresenter hand them out.
    /// </summary>
    static void Presents()
    {
        var table = new GameObject("PresentDataTable");
        table.SetActive(false);
        int year = DateTime.Today.Year;
        Present(table.transform, "all", PresentData.TargetPlatform.AllPlatform, PresentData.PresentCondition.NoLimit, 0);
        Present(table.transform, "iphone", PresentData.TargetPlatform.iPhone, PresentData.PresentCondition.NoLimit, 0);
        // "others" lists only user 1, and "me" lists the current user's ID, so only "me" matches
        // on the user list.
        Present(table.transform, "others", PresentData.TargetPlatform.Android, PresentData.PresentCondition.NoLimit, 0, new uint[] { 1 });
        Present(table.transform, "me", PresentData.TargetPlatform.Android, PresentData.PresentCondition.NoLimit, 0, new[] { UserIDManager.Instance.userID });
        // Last year's limit makes "expired" fail its date check, while "intime" uses this year and
        // passes.
        Present(table.transform, "expired", PresentData.TargetPlatform.Android, PresentData.PresentCondition.FirstApplicationStartUpIsInTime, year - 1);
        Present(table.transform, "intime", PresentData.TargetPlatform.Android, PresentData.PresentCondition.LatestApplicationStartUpIsInTime, year);
        table.AddComponent<PresentDataTable>();
        table.SetActive(true);
        World.Add<ItemPresenter>("ItemPresenter");
        Host.Run(3);
    }

    [Fact]
    public void C7_EachPresentIsGrantedOnceWhenItsRulesHold()
    {
        World.Room();
        Presents();
        // Three presents at 2 each give 6. The iphone present fails on platform, "others" fails on
        // the user list and "expired" fails on its date.
        Assert.Equal(6, ChargeItemManager.GetInstance().GetDonyatsubouCount());    // all, me, intime
        // A granted present is recorded under its own name with 1; a refused one has no record, so
        // the default -1 comes back.
        Assert.Equal(1, SaveManager.Instance.GetInt("me", -1, false));
        Assert.Equal(-1, SaveManager.Instance.GetInt("expired", -1, false));
        // The table removes itself once it has been processed.
        Assert.Null(Object.FindObjectOfType<PresentDataTable>());

        World.Restart();
        World.Boot();
        // After a restart the same presents are offered again, but the saved records keep the
        // count at 6, so each is granted only once.
        Presents();
        Assert.Equal(6, ChargeItemManager.GetInstance().GetDonyatsubouCount());
        // The table is gone again, and a second presenter finds none without throwing.
        World.Add<ItemPresenter>("ItemPresenter");      // no present table: it goes quietly
        Host.Run(2);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void C9_TheOptionsOpenTheirPanelsLinksAndSwitchTheSound()
    {
        World.Room();
        var notice = new GameObject("Notice");
        var write = new GameObject("Write");
        var cache = new GameObject("CacheClearCheck");
        var option = World.Add<OptionMain>("OptionMain", o =>
        {
            o.noticeObject = notice; o.writeImageObject = write; o.cacheClearCheckObject = cache; o.userIDText = World.Add<Text>("ID");
            World.Set(o, "homePageURL", "https://example.invalid/home");
            World.Set(o, "questionURL", "https://example.invalid/question");
        });
        // All three panels start inactive until their option is chosen.
        Assert.False(notice.activeSelf || write.activeSelf || cache.activeSelf);
        World.Add<OptionButton>("NoticeButton", b => { b.main = option; b.mode = OptionMain.OPTION_MODE.Notice; }).ButtonPush();
        Assert.True(notice.activeSelf);
        // The two link options open their configured addresses in the order they are chosen.
        option.SelectOptionMenu("HomePage");
        option.SelectOptionMenu("Question");
        Assert.Equal(new[] { "https://example.invalid/home", "https://example.invalid/question" }, Application.openedURLs);
        option.SelectOptionMenu("Write");
        Assert.True(write.activeSelf);
        World.Add<OptionButton>("CacheButton", b => { b.main = option; b.mode = OptionMain.OPTION_MODE.CacheClear; }).ButtonPush();
        Assert.True(cache.activeSelf);

        var image = World.Add<Image>("SoundImage");
        // Index 0 is the "on" sprite and index 1 the "off" sprite.
        World.Add<AudioControlButton>("AudioControl", a => { a.buttonImage = image; World.Set(a, "sprite", new[] { new Sprite { name = "on" }, new Sprite { name = "off" } }); });
        // Sound starts on, so this toggles it off: BGM volume 0, the stored flag "OFF" and the off
        // sprite.
        option.SelectOptionMenu("AudioControl");
        Host.Step();
        Assert.Equal(0f, AudioManager.Instance.BGMVolume);
        Assert.Equal("OFF", PlayerPrefs.GetString("AudioControlFlag", ""));
        Assert.Equal("off", image.sprite.name);
        var setText = World.Add<Text>("SetText");
        // The set button reads the stored state when it is created and shows the off text. Pushing
        // it switches sound back on, and the control button's image follows.
        var set = World.Add<AudioSetButton>("AudioSet", a => a.text = setText);
        Assert.Equal("音OFF", setText.text);
        set.ButtonPush();
        Host.Step();
        Assert.Equal("音ON", setText.text);
        Assert.Equal(1f, AudioManager.Instance.SEVolume);
        Assert.Equal("on", image.sprite.name);

        var panel = Scenes.Box("Panel", "Test", new Vector3(0, 3, 0));
        panel.AddComponent<OptionPanel>();
        panel.SetActive(true);
        // Tapping the panel hides it.
        World.Tap(panel.transform.position);
        Assert.False(panel.activeSelf);
    }

    [Fact]
    public void C10_TheSoundPlaysByNameAndClipAndKeepsItsVolumes()
    {
        World.Room();
        var audio = AudioManager.Instance;
        // FindChild finds the sources by path under the manager: one sound effect and one music
        // track.
        AudioSource se = audio.transform.FindChild("SE/005").GetComponent<AudioSource>(), bgm = audio.transform.FindChild("BGM/game").GetComponent<AudioSource>();
        audio.SetAllSEVolume(0.5f);
        // Playing by name uses the SE volume set just before and does not loop.
        audio.Play("005");
        Assert.Equal(0.5f, se.volume);
        Assert.False(se.loop);
        // A clip is matched to its source by name, so this is the same source's second play.
        audio.Play(new AudioClip { name = "005" }, true);
        Assert.Equal(2, se.played.Count);
        audio.NormalPlay("game", true);
        Assert.True(bgm.isPlaying && bgm.loop);
        audio.SetAllBGMVolume(0.25f);
        // A 0.5-second fade that starts from the music volume of 0.25. After one frame the volume
        // lies between 0 and 0.25, and after 0.7 seconds the track has stopped.
        audio.Stop(new AudioClip { name = "game" }, 0.5f);
        Host.Step();
        Assert.InRange(bgm.volume, 0f, 0.25f);      // the fade starts from the music's own volume
        Host.RunSeconds(0.7f);
        Assert.False(bgm.isPlaying);

        // Both volumes are saved and come back after the restart.
        World.Restart();
        World.Boot();
        Assert.Equal(0.5f, AudioManager.Instance.SEVolume);
        Assert.Equal(0.25f, AudioManager.Instance.BGMVolume);
    }

    [Fact]
    public void C11_SceneButtonsChangeTheSceneAndSwitchTheMusic()
    {
        World.Room();
        AudioSource main = AudioManager.Instance.transform.FindChild("BGM/main").GetComponent<AudioSource>(), game = AudioManager.Instance.transform.FindChild("BGM/game").GetComponent<AudioSource>();
        var toSelect = World.Add<MoveSceneButton>("ToSelect", b => { b.assetBundleName = "minigameselect"; b.sceneName = "MiniGameSelect"; });
        // The music switches to the game track as soon as the button is pushed, before the scene
        // has loaded.
        toSelect.ButtonPush();
        Assert.True(game.isPlaying);
        Assert.False(main.isPlaying);
        // A second push while the load is running is ignored, so only one MiniGameSelect entry is
        // recorded before Main.
        toSelect.ButtonPush();                                  // while the first one loads: ignored
        World.RunUntil("MiniGameSelect");
        World.Add<MoveSceneButton>("ToMain", b => { b.assetBundleName = "main"; b.sceneName = "Main"; }).ButtonPush();
        World.RunUntil("Main");
        Assert.True(main.isPlaying);
        Assert.False(game.isPlaying);
        Assert.Equal(new[] { "MiniGameSelect", "Main" }, World.Entered.Skip(World.Entered.Count - 2));

        World.Add<LoadLevelButton>("Load", b => b.scene = "Collection").ButtonPush();
        // One frame later the manager has the new scene, and the scene it came from becomes the
        // previous one.
        Host.Step();
        Assert.Equal("Collection", GameManager.Instance.NowSceneName);
        Assert.Equal("Main", GameManager.Instance.BeforeSceneName);
        World.Add<BackSceneButton>("Back", b => { b.sceneName = "Main"; b.se = new AudioClip { name = "005" }; }).BackScene();
        World.RunUntil("Main");

        var target = new GameObject("Target");
        World.Add<SetActiveButton>("SetActive", b => { b.obj = target; b.setActive = false; }).ButtonPush();
        Assert.False(target.activeSelf);
        // Quitting is only recorded, so the test can check the flag.
        World.Add<UpdateInfo>("UpdateInfo").ApplicationQuit();
        Assert.True(Application.quit);
    }

    [Fact]
    public void C12_TheStaminaGaugeShowsPointsHeartsOrTheTimeToTheNextPoint()
    {
        // Two stamina points are spent in setup, so three of the five points remain lit.
        World.Room(() => { PlayerDateManager.Instance.UseStamina(); PlayerDateManager.Instance.UseStamina(); });
        var gageObjs = Enumerable.Range(0, 5).Select(i => new GameObject("Point" + i)).ToArray();
        var gage = World.Add<StaminaGage>("StaminaGage", g => { g.gageObj = gageObjs; g.text = World.Add<Text>("Time"); });
        Host.Step();
        Assert.Equal(3, gageObjs.Count(g => g.activeSelf));
        // The text is the time to the next point as mm:ss; allowing 04 or 05 minutes keeps the
        // check independent of exact timing.
        Assert.Matches(@"^0[45]:\d\d$", gage.text.text);
        // 3 + 4 = 7 is above the five points, so all five light up and the text shows the surplus
        // as "+2".
        PlayerDateManager.Instance.AddHeart(4);
        Host.Step();
        Assert.Equal(5, gageObjs.Count(g => g.activeSelf));
        Assert.Equal("+2", gage.text.text);
    }
}
