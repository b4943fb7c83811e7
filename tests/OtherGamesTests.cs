/*
 * xUnit tests that play the minigame select, Concentration, StrokeCat and reward scenes frame by
 * frame through the World and Host helpers. Each test starts from a fresh world, registers
 * builders in World.Extra for the scenes it will load, and then drives them by loading levels,
 * tapping, touching and stepping frames. Animation events are played by calling the target methods
 * directly. Assertions read scene objects, manager state and saved values, and most tests end by
 * checking that the host logged no exceptions.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class OtherGamesTests
{
    [Fact]
    public void D1_TheMinigameSelectShowsItsTutorialByTheSceneThePlayerCameFrom()
    {
        // A fresh world with its boot objects, so the select scene is reached from the main flow.
        World.New();
        World.Boot();
        Button[] buttons = null;
        GameObject[] arrows = null, eawaseArrows = null;
        Button[] eawaseButtons = null;
        // The builder keeps its buttons and arrows in captured locals so the assertions can reach
        // them after the scene loads; it runs again on every load, replacing them.
        World.Extra["MiniGameSelect"] = () =>
        {
            Scenes.Camera();
            buttons = Enumerable.Range(0, 5).Select(i => World.Add<Button>("Button" + i)).ToArray();
            arrows = new[] { new GameObject("Arrow0"), new GameObject("Arrow1") };
            World.Add<MinGameSelectTutorial>("MinGameSelectTutorial", t =>
            {
                t.buttons = buttons; t.arrowObj = arrows;
                t.tutorialObj = new[] { World.TutorialPrefab<MiniGameSlectTutorialImage>("Image1"), World.TutorialPrefab<MiniGameSlectTutorialImage>("Image2") };
            });
            var info = new GameObject("Information");
            info.SetActive(false);
            info.AddComponent<SpriteRenderer>();
            info.AddComponent<GameSelectInformation>().informationSprite = new[] { new Sprite { name = "info1" }, new Sprite { name = "info2" } };
            info.SetActive(true);
            eawaseButtons = Enumerable.Range(0, 8).Select(i => World.Add<Button>("EawaseButton" + i)).ToArray();
            eawaseArrows = Enumerable.Range(0, 4).Select(i => new GameObject("EawaseArrow" + i)).ToArray();
            // The difficulty and check-win objects start hidden, as the Eawase tutorial expects to
            // show them itself.
            World.Add<EawaseTutorial>("EawaseTutorial", t => { t.buttons = eawaseButtons; t.arrow = eawaseArrows; t.difficultyObj = new GameObject("Difficulty"); t.checkWinObj = new GameObject("CheckWin"); t.difficultyObj.SetActive(false); t.checkWinObj.SetActive(false); });
        };
        // Pushing the button loads MiniGameSelect through the asset bundle named minigameselect.
        World.Add<MoveSceneButton>("ToSelect", b => { b.assetBundleName = "minigameselect"; b.sceneName = "MiniGameSelect"; }).ButtonPush();
        World.RunUntil("MiniGameSelect");
        Assert.StartsWith("info", GameObject.Find("Information").GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(arrows[0].activeSelf);
        // While the tutorial runs, every select button is disabled.
        Assert.All(buttons, b => Assert.False(b.enabled));
        Assert.True(eawaseArrows[3].activeSelf);                  // came from Main, not from the select
        Assert.True(eawaseButtons[2].enabled && !eawaseButtons[1].enabled);
        // The first tap advances to the second tutorial image; the second tap ends the tutorial
        // and enables button 4.
        World.TapTutorial();
        Assert.NotNull(GameObject.Find("Tutorial1_2"));
        World.TapTutorial();
        Assert.True(buttons[4].enabled);

        GameManager.Instance.LoadLevel("MiniGameSelect", 0.3f);   // back from a game: the game button is lit
        World.RunUntil("MiniGameSelect");
        // This time button 2 is lit and button 4 stays off, and the other arrow is shown.
        Assert.True(buttons[2].enabled && !buttons[4].enabled);
        Assert.True(arrows[1].activeSelf);
        Assert.True(eawaseArrows[0].activeSelf);                   // came from the select
        Assert.True(eawaseButtons[1].enabled && eawaseButtons[3].enabled && eawaseButtons[7].enabled);
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>
    /// Four cards from two sprites make two pairs, and a maximum of two misses means a second miss
    /// ends the game, as the retry below shows. Each pair template holds CardA and CardB, and the
    /// manager returns to PictureMatchTitle.
    /// </summary>
    static Concentration.ConcentrationGameManager ConcentrationGame()
    {
        Scenes.Camera();
        World.Add<Concentration.LevelData>("ConcentrationLevelData", l =>
        {
            l.sprites = new[] { new Sprite { name = "card1" }, new Sprite { name = "card2" } }; l.cardNum = 4; l.maxMissedCount = 2;
        });
        World.Add<Concentration.ResultData>("ResultData");
        World.Add<Concentration.RankingManager>("ConcentrationRankingManager");
        var pair = Host.Prefab("Pair");
        foreach (var name in new[] { "CardA", "CardB" })
        {
            var card = Host.Prefab(name);
            card.transform.SetParent(pair.transform, false);
            card.AddComponent<SpriteRenderer>();
            card.AddComponent<BoxCollider2D>();
            card.AddComponent<Animator>();
            var c = card.AddComponent<Concentration.Card>();
            c.starNum = 2;
            c.seWhenOpen = Games.Se;
        }
        pair.AddComponent<Concentration.Pair>();
        var star = Host.Prefab("CardStar");
        star.AddComponent<SpriteRenderer>();
        star.AddComponent<Rigidbody2D>();
        star.AddComponent<Star>().starSprite = new[] { new Sprite { name = "star" } };
        return Games.Manager<Concentration.ConcentrationGameManager>("PictureMatchTitle", m =>
        {
            m.originalPair = pair.GetComponent<Concentration.Pair>(); m.originalStar = star; m.backSprite = new Sprite { name = "back" };
            m.defaultCardInterval = new Vector2(2f, 2.5f); m.cardStartPos = new Vector2(-3f, 1f); m.seWhenGetCard = m.seWhenMiss = Games.Se;
        });
    }

    /// <summary>Taps a card and plays its open animation's event, as the clip would.</summary>
    static void Open(Concentration.Card card)
    {
        World.Tap(card.transform.position);
        // Calling Open stands in for the open animation's event, followed by one frame.
        card.Open();
        Host.Step();
    }

    [Fact]
    public void D4_D6_D7_ConcentrationTakesPairsCountsMissesClearsRanksAndRetries()
    {
        World.Room();
        World.Extra["ConcentrationGame"] = () => ConcentrationGame();
        World.Extra["ConcentrationGameResult"] = () =>
        {
            Scenes.Camera();
            Games.Result("ConcentrationGame", "PictureMatchTitle", "ConcentrationRanking");
            World.Add<Text>("Time").gameObject.AddComponent<Concentration.ResultTimeText>();
            World.Add<Text>("Missed").gameObject.AddComponent<Concentration.ResultMissedCountText>();
            World.Add<Text>("Best").gameObject.AddComponent<Concentration.ResultBestScoreText>().type = Concentration.ResultBestScoreText.ScoreType.MissedCount;
        };
        // The ranking scene is only the Easy text, with three MissedCount children added next to
        // its ClearTime children.
        World.Extra["ConcentrationRanking"] = () => Games.RankingText<Concentration.RankingText>("Ranking", MiniGameManagerBase.EDifficulty.Easy,
            t => { for (int i = 0; i < 3; i++) Games.Child(t.gameObject, "MissedCount" + i).AddComponent<Text>(); });
        GameManager.Instance.LoadLevel("ConcentrationGame", 0.3f);
        World.RunUntil("ConcentrationGame");
        Games.CountEnds();
        var game = Object.FindObjectOfType<Concentration.ConcentrationGameManager>();
        Assert.Equal("Main", game.nowStateName);
        // Grouping cards by their parent pair gives cards[p][k], card k of pair p.
        var cards = game.cards.GroupBy(c => c.transform.parent).Select(g => g.ToArray()).ToArray();
        Assert.Equal(new[] { 2, 2 }, cards.Select(p => p.Length));
        Assert.All(game.cards, c => Assert.Equal("back", c.GetComponent<SpriteRenderer>().sprite.name));

        // One card from each pair is a mismatch, so the miss count becomes 1.
        Open(cards[0][0]);
        Open(cards[1][0]);
        Assert.Equal(1, game.GetMissedCount());
        World.Tap(new Vector3(0, 4.5f, 0));                          // the next tap turns the miss back
        // Both mismatched cards have their animator state set to 2.
        Assert.All(new[] { cards[0][0], cards[1][0] }, c => Assert.Equal(2, c.GetComponent<Animator>().integers["state"]));
        // Reverse stands in for the end of the turn-back animation, leaving both cards closed
        // again.
        cards[0][0].Reverse(); cards[1][0].Reverse();
        // Opening both cards of each pair takes 2 of 2 pairs, which clears the game.
        foreach (var pair in cards) { Open(pair[0]); Open(pair[1]); }
        Assert.Equal(2, game.GetGetPairNum());
        Assert.Equal("Clear", game.nowStateName);
        Host.Step();
        // Input is opened directly, and a click then leaves for the result scene.
        Object.FindObjectOfType<ClearLogo>().AcceptInput();
        World.Click(new Vector3(0, 0, 0));
        World.RunUntil("ConcentrationGameResult");
        Assert.Equal("1", GameObject.Find("Missed").GetComponent<Text>().text);
        Assert.Equal("1", GameObject.Find("Best").GetComponent<Text>().text);
        Assert.NotNull(GameObject.Find("NewRecord"));
        // The single miss is shown as the best score, flagged as a new record and saved under this
        // key.
        Assert.Equal(1, PlayerPrefs.GetInt("ConcentrationMissedCount00", 0));

        Object.FindObjectOfType<ResultSceneController>().Ranking();
        World.RunUntil("ConcentrationRanking");
        // The first rank shows the run's 1 miss and the second shows 0.
        Assert.Equal("1", GameObject.Find("Ranking/MissedCount0").GetComponent<Text>().text);
        Assert.Equal("0", GameObject.Find("Ranking/MissedCount1").GetComponent<Text>().text);

        GameManager.Instance.LoadLevel("ConcentrationGameResult", 0.3f);
        World.RunUntil("ConcentrationGameResult");
        Object.FindObjectOfType<ResultSceneController>().Retry();
        World.RunUntil("ConcentrationGame");
        // After Retry the asserted stamina is 4.
        Assert.Equal(4, PlayerDateManager.Instance.PlayerStamina);
        Games.CountEnds();
        game = Object.FindObjectOfType<Concentration.ConcentrationGameManager>();
        cards = game.cards.GroupBy(c => c.transform.parent).Select(g => g.ToArray()).ToArray();
        // Two mismatches, each turned back, reach the maximum of two misses, so the state becomes
        // Gameover.
        for (int miss = 0; miss < 2; miss++)
        {
            Open(cards[0][0]);
            Open(cards[1][0]);
            World.Tap(new Vector3(0, 4.5f, 0));
            cards[0][0].Reverse(); cards[1][0].Reverse();
        }
        Assert.Equal("Gameover", game.nowStateName);
        Games.HoldAtGameover("PictureMatchTitle");
    }

    /// <summary>
    /// The title's three private status objects all get the same values by reflection: a 6-second
    /// limit, a clear count of 2, a move speed of 4 and an appear time of 3.
    /// </summary>
    static void StrokeCatTitle()
    {
        Scenes.Camera();
        var level = new GameObject("StrokeCatLevelData");
        level.AddComponent<StrokeCat.LevelData>();
        var images = Enumerable.Range(0, 2).Select(i => World.Add<Image>("Image" + i)).ToArray();
        var check = World.Add<NekoNadeDifficultyCheck>("DifficultyCheck", c => { c.difficultyImage = images[0]; c.clearingImage = images[1]; c.difficultySprite = new Sprite[3]; c.clearingSprite = new Sprite[3]; });
        var title = World.Add<NekoNadeTitle>("NekoNadeTitle", t =>
        {
            t.checkWindow = check; t.leveldateObj = level;
            foreach (var status in new[] { "easyStatus", "normalStatus", "hardStatus" })
            {
                var value = t.GetType().GetField(status, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(t);
                World.Set(value, "timeLimit", 6f);
                World.Set(value, "clearCount", 2);
                World.Set(value, "MoveSpeed", 4f);
                World.Set(value, "nekoAppearTime", 3f);
            }
        });
        // The check is built before the title, so its back-reference is set afterwards.
        check.main = title;
    }

    /// <summary>
    /// Builds the game scene: a sprite table with cats a and b, whose sprites are named with
    /// _normal, _glad and _angry suffixes so that assertions can read the cat's mood, a hide
    /// trigger below at y = −4, a cat at the origin with a tagged hide collider child, a heart
    /// template, and a manager with its own TouchManager that brings a cat out every 0.5 seconds.
    /// </summary>
    static void StrokeCatGame()
    {
        Scenes.Camera();
        World.Add<StrokeCat.ResultData>("ResultData");
        var table = new GameObject("NekoSpriteTable");
        table.SetActive(false);
        foreach (var n in new[] { "a", "b" })
        {
            var data = Games.Child(table, "Sprite" + n).AddComponent<StrokeCat.NekoSpriteData>();
            data.normalSprite = new Sprite { name = n + "_normal" }; data.gladSprite = new Sprite { name = n + "_glad" }; data.angrySprite = new Sprite { name = n + "_angry" };
            data.se = Games.Se;
        }
        // The table is activated only after both sprite data children are filled.
        var spriteTable = table.AddComponent<StrokeCat.NekoSpriteDataTeble>();
        table.SetActive(true);
        var trigger = Scenes.Box("HideTrigger", "Default", new Vector3(0, -4, 0));
        trigger.AddComponent<StrokeCat.HideTrigger>();
        trigger.SetActive(true);
        var cat = Scenes.Box("Neko", "Default", new Vector3(0, 0, 0));
        cat.tag = "Neko";
        var hide = Scenes.Box("HideCollider", "Default", new Vector3(0, 0, 0), cat.transform);
        hide.tag = "NekoHideTrigger";
        hide.AddComponent<Rigidbody2D>();
        hide.AddComponent<StrokeCat.NekoHideCollider>();
        hide.SetActive(true);
        var neko = cat.AddComponent<StrokeCat.Neko>();
        neko.hideTrigger = trigger.GetComponent<StrokeCat.HideTrigger>();
        neko.seWhenBeaten = Games.Se;
        cat.SetActive(true);
        var heart = Host.Prefab("Heart");
        heart.AddComponent<SpriteRenderer>();
        heart.AddComponent<Rigidbody2D>();
        var h = heart.AddComponent<StrokeCat.Heart>();
        h.speed = 1; h.maxAppearTime = 1;
        Games.Manager<StrokeCat.StrokeCatGameManager>("NekoNadeTilte", m =>
        {
            m.gameObject.AddComponent<TouchManager>();
            m.originalHeart = heart; m.nekoSpriteTable = spriteTable; m.everyManySecondsToAppearCat = 0.5f;
        });
    }

    /// <summary>Waits until the cat has come out and is not feinting.</summary>
    static StrokeCat.Neko ShownCat()
    {
        var neko = Object.FindObjectOfType<StrokeCat.Neko>();
        // Steps up to 300 frames while the cat is hidden, feinting or not idle; only the hidden
        // case fails the assertion that follows.
        for (int i = 0; i < 300 && (neko.IsHide() || neko.IsFeint || neko.GetState() != StrokeCat.Neko.State.Idle); i++) Host.Step();
        Assert.False(neko.IsHide());
        return neko;
    }

    [Fact]
    public void D5_D7_StrokingCatsGivesHeartsABeatSendsThemAwayAndTimeUpClearsOrEnds()
    {
        World.Room();
        World.Extra["NekoNadeTilte"] = StrokeCatTitle;
        World.Extra["StrokeCatGame"] = StrokeCatGame;
        World.Extra["StrokeCatGameResult"] = () =>
        {
            Scenes.Camera();
            Games.Result("StrokeCatGame", "NekoNadeTilte", "StrokeCatRanking");
            World.Add<Text>("Hearts").gameObject.AddComponent<StrokeCat.ResultHeartNum>();
            World.Add<Text>("Best").gameObject.AddComponent<StrokeCat.ResultBestScore>();
        };
        World.Extra["StrokeCatRanking"] = () =>
        {
            var ranking = new GameObject("Ranking");
            ranking.SetActive(false);
            for (int i = 0; i < 3; i++) Games.Child(ranking, "NadeCount" + i).AddComponent<Text>();
            ranking.AddComponent<StrokeCat.RankingText>();
            ranking.SetActive(true);
        };
        GameManager.Instance.LoadLevel("NekoNadeTilte", 0.3f);
        World.RunUntil("NekoNadeTilte");
        var title = Object.FindObjectOfType<NekoNadeTitle>();
        // Choosing Easy and confirming with Yes loads the game scene.
        World.Add<SelectNekoNadeDifficultyButton>("Easy", b => { b.main = title; b.difficulty = NekoNadeTitle.NEKONADE_DIFFICULTY.EASY; }).ButtonPush();
        var check = Object.FindObjectOfType<NekoNadeDifficultyCheck>();
        World.Add<NekoNadeDifficultyCheckButton>("Yes", b => { b.checkWindow = check; b.state = NekoNadeDifficultyCheckButton.BUTTON_STATE.YES; }).ButtonPush();
        World.RunUntil("StrokeCatGame");
        Assert.Equal(4, PlayerDateManager.Instance.PlayerStamina);
        Games.CountEnds();
        var game = Object.FindObjectOfType<StrokeCat.StrokeCatGameManager>();

        var neko = ShownCat();
        Vector3 screen = Camera.main.WorldToScreenPoint(neko.transform.position);
        Host.Touch(screen, TouchPhase.Began);
        Host.Step();
        // Six moves of 4 pixels each drag the finger 24 pixels to the right of the cat's screen
        // point before release.
        for (int i = 1; i <= 6; i++)
        {
            Host.Touch(screen + new Vector3(4 * i, 0, 0), TouchPhase.Moved);
            Host.Step();
        }
        Host.Touch(screen + new Vector3(24, 0, 0), TouchPhase.Ended);
        Host.Step();
        // The stroke yields 2 hearts and the glad sprite.
        Assert.Equal(2, game.GetHeartCount());
        Assert.EndsWith("_glad", neko.GetComponent<SpriteRenderer>().sprite.name);

        neko = ShownCat();
        // A tap beats the cat: it turns angry and the heart count stays at 2.
        World.Tap(neko.transform.position);
        Assert.Equal(StrokeCat.Neko.State.Beaten, neko.GetState());
        Assert.EndsWith("_angry", neko.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(2, game.GetHeartCount());

        // Running past the 6-second limit with 2 hearts ends in Clear.
        Host.RunSeconds(6);
        Assert.Equal("Clear", game.nowStateName);
        Object.FindObjectOfType<ClearLogo>().AcceptInput();
        World.Click(new Vector3(0, 4.5f, 0));
        World.RunUntil("StrokeCatGameResult");
        Assert.Equal("2", GameObject.Find("Hearts").GetComponent<Text>().text);
        // The best score and the ranking show the heart count with the こ suffix, while the result
        // shows the bare number.
        Assert.Equal("2こ", GameObject.Find("Best").GetComponent<Text>().text);
        Object.FindObjectOfType<ResultSceneController>().Ranking();
        World.RunUntil("StrokeCatRanking");
        Assert.Equal("2こ", GameObject.Find("Ranking/NadeCount0").GetComponent<Text>().text);

        GameManager.Instance.LoadLevel("StrokeCatGameResult", 0.3f);
        World.RunUntil("StrokeCatGameResult");
        // Next returns to the title, where Easy and Yes are pushed again for a second run.
        Object.FindObjectOfType<ResultSceneController>().Next();
        World.RunUntil("NekoNadeTilte");
        World.Add<SelectNekoNadeDifficultyButton>("Easy", b => { b.main = Object.FindObjectOfType<NekoNadeTitle>(); b.difficulty = NekoNadeTitle.NEKONADE_DIFFICULTY.EASY; }).ButtonPush();
        World.Add<NekoNadeDifficultyCheckButton>("Yes", b => { b.checkWindow = Object.FindObjectOfType<NekoNadeDifficultyCheck>(); b.state = NekoNadeDifficultyCheckButton.BUTTON_STATE.YES; }).ButtonPush();
        World.RunUntil("StrokeCatGame");
        Games.CountEnds();
        // This run gets no strokes, and 6.5 seconds with no hearts ends in Gameover.
        Host.RunSeconds(6.5f);
        Assert.Equal("Gameover", Object.FindObjectOfType<StrokeCat.StrokeCatGameManager>().nowStateName);
        Games.HoldAtGameover("NekoNadeTilte");
    }

    [Fact]
    public void D6_TheRewardChainDrawsGrantsAndSavesTheRewardThenClosesOnATap()
    {
        World.New();
        World.Boot();
        GameObject reward = null;
        World.Extra["PuzzleGameResult"] = () =>
        {
            Scenes.Camera();
            World.Add<Puzzle.ResultData>("ResultData");
            reward = new GameObject("MiniGameReward");
            reward.SetActive(false);
            var main = reward.AddComponent<MiniGameReward>();
            var set = new GameObject("RewardSet");
            set.SetActive(false);
            set.transform.SetParent(reward.transform, false);
            var getter = Games.Child(reward, "Getter").AddComponent<MiniGameRewardGetter>();
            getter.easyProbabillity = new float[] { 0, 100 };        // item 2 once the tutorial is over
            var s = set.AddComponent<MiniGameRewardSet>();
            s.getter = getter; s.image = World.Add<Image>("RewardImage"); s.tagImage = World.Add<Image>("Tag"); s.tagSprite = new Sprite[2]; s.rewardName = World.Add<Text>("RewardName");
            var ball = Games.Child(reward, "Ball").AddComponent<MiniGameRewardBall>();
            ball.reward = main; ball.moveTime1 = ball.moveTime2 = ball.moveTime3 = 0.2f; ball.endPos1 = new Vector2(1, 1); ball.endPos2 = new Vector2(2, 0); ball.endPos3 = new Vector2(3, -1);
            var fade = new GameObject("Fade");
            fade.transform.SetParent(reward.transform, false);
            fade.AddComponent<RawImage>();
            var f = fade.AddComponent<MiniGameRewardFade>();
            f.reward = main; f.interval = 0.2f;
            main.ball = ball; main.fade = f; main.set = s;
            var neko = Games.Child(reward, "RewardNeko");
            // The reward cat is wired while inactive and activated before the reward object
            // itself.
            neko.SetActive(false);
            neko.AddComponent<Animator>();
            var n = neko.AddComponent<MiniGameRewardNeko>();
            n.raward = main; n.endPos = new Vector2(1, -1); n.moveTime = 0.5f;
            neko.SetActive(true);
            reward.SetActive(true);
            var tutorialButtons = Enumerable.Range(0, 3).Select(i => World.Add<Button>("TutorialButton" + i)).ToArray();
            World.Add<RewardTutorial>("RewardTutorial", t =>
            {
                t.miniGameRewardObj = reward; t.buttons = tutorialButtons; t.arrowObj = new GameObject("Arrow");
                t.tutorialObj = new[] { World.TutorialPrefab<RewardTutorialImage>("RewardImage1") };
            });
        };
        GameManager.Instance.LoadLevel("PuzzleGameResult", 0.3f);
        World.RunUntil("PuzzleGameResult");
        // Arriving at the result scene sets tutorial flag 5.
        Assert.True(PlayerDateManager.Instance.TutorialFlag5);
        Host.RunSeconds(2f);
        Assert.NotNull(GameObject.Find("MiniGameReward/RewardSet"));
        Assert.True(GoodsDateManager.Instance.GetIsRelease(1));     // the first reward, before tutorial 1 ends, is goods 1
        Assert.Equal(1, SaveManager.Instance.GetInt("RewardGoods1", 0, false));
        Assert.Equal("Ball", GameObject.Find("RewardName").GetComponent<Text>().text);
        // Once the chain has played, the ball object is gone and the set shows the drawn reward.
        Assert.Null(GameObject.Find("MiniGameReward/Ball"));
        // A click closes the reward object; the frame after it the reward tutorial shows its first
        // image.
        World.Click(new Vector3(0, -4, 0));
        Assert.False(reward.activeSelf);
        Host.Step();
        Assert.NotNull(GameObject.Find("Tutorial1_1"));
        Assert.False(GameObject.Find("TutorialButton2").GetComponent<Button>().enabled);
        // The tutorial tap enables TutorialButton2.
        World.TapTutorial();
        Assert.True(GameObject.Find("TutorialButton2").GetComponent<Button>().enabled);

        // With tutorial 1 finished, the drawn reward comes from easyProbabillity rather than the
        // fixed first reward.
        PlayerDateManager.Instance.FinTutorial(1);
        MiniGameRewardGetter.REWARD_TYPE drawn = MiniGameRewardGetter.REWARD_TYPE.NONE;
        var getter2 = World.Add<MiniGameRewardGetter>("Getter2", g =>
        {
            // All the weight, 100, sits at index 6, so the draw lands on HP as asserted.
            g.easyProbabillity = new float[] { 0, 0, 0, 0, 0, 0, 100, 0, 0 };
        });
        var set2 = World.Add<MiniGameRewardSet>("Set2", s => { s.getter = getter2; s.image = World.Add<Image>("I"); s.tagImage = World.Add<Image>("T"); s.tagSprite = new Sprite[2]; s.rewardName = World.Add<Text>("N"); });
        // SetMiniGameReward draws the reward, grants one heart and saves RewardHP as 1.
        set2.SetMiniGameReward();
        drawn = getter2.rewardType;
        Assert.Equal(MiniGameRewardGetter.REWARD_TYPE.HP, drawn);
        Assert.Equal(1, PlayerDateManager.Instance.HeartNum);
        Assert.Equal(1, SaveManager.Instance.GetInt("RewardHP", 0, false));

        GameManager.Instance.LoadLevel("PuzzleRanking", 0.3f);
        World.RunUntil("PuzzleRanking");
        // Coming back through BackSceneButton reloads the result scene, whose builder runs again
        // and replaces reward with the new object.
        World.Add<BackSceneButton>("Back", b => { b.sceneName = "PuzzleGameResult"; b.se = Games.Se; }).BackScene();
        World.RunUntil("PuzzleGameResult");
        Host.RunSeconds(2f);
        Assert.Equal(0, ItemDateManager.Instance.GetItemNumberOfPossession(2));   // back from the ranking: no reward again
        // The reward object built by this second load stays inactive.
        Assert.False(reward.activeSelf);
        Assert.Empty(Host.Exceptions);
    }
}
