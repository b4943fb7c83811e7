/*
 * Drives the sliding-panel minigame from the puzzle title through play, clear, result, ranking and
 * game over, using the World, Host and Games helpers to build scenes, run frames and tap.
 * StartPuzzle is the shared way into a game: it reaches the title if needed, pushes a puzzle, a
 * difficulty and the confirmation, then waits for the PuzzleGame scene and its countdown object.
 * Solve reads the panels' positions and searches for the shortest tap sequence that completes the
 * picture. GameOver waits into the Gameover state and dismisses its logo. Each fact calls
 * Games.Register before the title is loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;
using Puzzle;

/// <summary>
/// The class keeps no fields; every fact starts over from World.Room or World.New.
/// </summary>
public class PuzzleTests
{
    /// <summary>From the room to the puzzle title, then a puzzle and a difficulty into the game.</summary>
    static void StartPuzzle(int puzzle, PuzzleTitle.PUZZLE_DIFFICULTY difficulty)
    {
        // Loads the title only when another scene is current, so StartPuzzle works both from the
        // room and after a fact has already loaded the title itself, as D2 does.
        if (GameManager.Instance.NowSceneName != "PuzzuleTitle")
        {
            GameManager.Instance.LoadLevel("PuzzuleTitle", 0.3f);
            World.RunUntil("PuzzuleTitle");
        }
        // The match needs both the ID and a Button component, so SelectPuzzleButton objects
        // without a Button are passed over; Single throws unless exactly one button fits.
        Object.FindObjectsOfType<SelectPuzzleButton>().Single(b => b.ID == puzzle && b.GetComponent<Button>()).ButonPush();
        var window = Object.FindObjectOfType<PuzzleDifficultyWindow>();
        // The difficulty and Yes buttons are made here and wired by hand to the window and check
        // object found in the scene after the previous push; the Yes push comes right before the
        // wait for PuzzleGame.
        World.Add<PuzzleDifficultyButton>("Difficulty", b => { b.window = window; b.difficulty = difficulty; }).ButtonPush();
        var check = Object.FindObjectOfType<PuzzleDifficultyCheck>();
        World.Add<PuzzleDifficultyCheckButton>("Yes", b => { b.checkWindow = check; b.state = PuzzleDifficultyCheckButton.BUTTON_STATE.YES; }).ButtonPush();
        World.RunUntil("PuzzleGame");
        // The 600-step cap bounds the wait for the StartCount/Count3 object, so a countdown that
        // never appears ends the loop instead of hanging the run before Games.CountEnds.
        for (int i = 0; i < 600 && !GameObject.Find("StartCount/Count3"); i++) Host.Step();
        Games.CountEnds();
    }

    /// <summary>Taps the panels that a search over the 2x2 board finds, until the picture is whole.</summary>
    static void Solve(PuzzleGameManager game)
    {
        Host.RunSeconds(0.5f);                                      // the last shuffle move ends
        var panels = game.panelList;
        // A board state is the array of every panel's current (row, column) in panelList order, so
        // entry i of any state always describes panels[i].
        Func<(int, int)[]> read = () => panels.Select(p => { p.GetNowRowCulomn(out int r, out int c); return (r, c); }).ToArray();
        // Arrays compare by reference, so states are keyed by this joined string to find repeats
        // in the dictionary.
        string Key((int, int)[] s) => string.Join(";", s);
        var start = read();
        // Maps each reached state's key to the key it came from and the index of the panel moved;
        // the start's null parent ends the walk back below.
        var from = new Dictionary<string, (string prev, int panel)> { [Key(start)] = (null, -1) };
        var queue = new Queue<(int, int)[]>();
        queue.Enqueue(start);
        // The solved board puts panel i at (i % 2, i / 2): with three panels that is (0,0), (1,0),
        // (0,1), leaving (1,1) empty.
        string goal = Key(Enumerable.Range(0, panels.Count).Select(i => (i % 2, i / 2)).ToArray());
        // Breadth-first search that stops once the goal is recorded; if the queue empties first,
        // the lookup of from[goal] below throws.
        while (queue.Count > 0 && !from.ContainsKey(goal))
        {
            var s = queue.Dequeue();
            var cells = new[] { (0, 0), (1, 0), (0, 1), (1, 1) };
            // Single needs exactly one of the four cells to be free, so the search only fits a
            // board of three panels on a 2x2 grid.
            var gap = cells.Single(c => !s.Contains(c));
            for (int i = 0; i < s.Length; i++)
            {
                // Only a panel one step from the gap, counting row plus column distance, can
                // slide; with the gap at (1,1), panels at (1,0) and (0,1) move and (0,0), at
                // distance 2, is skipped.
                if (Math.Abs(s[i].Item1 - gap.Item1) + Math.Abs(s[i].Item2 - gap.Item2) != 1) continue;
                // Each successor gets its own copy, so moving a panel leaves the state being
                // expanded and its other successors unchanged.
                var next = ((int, int)[])s.Clone();
                next[i] = gap;
                // A state seen before is skipped, so each is queued once and the first path that
                // reaches the goal is a shortest one.
                if (from.ContainsKey(Key(next))) continue;
                from[Key(next)] = (Key(s), i);
                queue.Enqueue(next);
            }
        }
        var taps = new List<int>();
        // Walks parent links from the goal back to the start, inserting at the front, so the taps
        // end up in play order; a board that is already solved yields no taps.
        for (string k = goal; from[k].prev != null; k = from[k].prev) taps.Insert(0, from[k].panel);
        foreach (int i in taps)
        {
            // Each tap goes to the panel's world position, with 0.3 seconds of run time before the
            // next one.
            World.Tap(panels[i].transform.position);
            Host.RunSeconds(0.3f);
        }
    }

    [Fact]
    public void D2_ThePuzzleTitleLocksUnclearedPuzzlesChecksAndSpendsStaminaAndLoadsTheGame()
    {
        // The setup callback uses stamina five times, so the first push below is made with stamina
        // already spent.
        World.Room(() => { for (int i = 0; i < 5; i++) PlayerDateManager.Instance.UseStamina(); });
        Games.Register();
        GameManager.Instance.LoadLevel("PuzzuleTitle", 0.3f);
        World.RunUntil("PuzzuleTitle");
        var buttons = Object.FindObjectsOfType<SelectPuzzleButton>().Where(b => b.GetComponent<Button>()).ToArray();
        // Puzzle 0 starts open and puzzle 1 shows its lock image; no title button may carry the
        // "comingsoon" sprite.
        Assert.False(buttons.Single(b => b.ID == 0).noReleaseImage.activeSelf);
        Assert.True(buttons.Single(b => b.ID == 1).noReleaseImage.activeSelf);
        Assert.Null(Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.GetComponent<Image>().sprite.name == "comingsoon"));

        // With stamina spent, the push shows the ErrorLog text and opens no difficulty window.
        buttons.Single(b => b.ID == 0).ButonPush();
        Assert.Equal("ハートが足りません", Object.FindObjectOfType<ErrorLog>().text.text);
        Assert.Null(Object.FindObjectOfType<PuzzleDifficultyWindow>());

        // AddHeart(2) comes before the second attempt; once the game has started, one stamina is
        // left.
        PlayerDateManager.Instance.AddHeart(2);
        StartPuzzle(0, PuzzleTitle.PUZZLE_DIFFICULTY.NORMAL);
        Assert.Equal(1, PlayerDateManager.Instance.PlayerStamina);
        var level = Object.FindObjectOfType<LevelData>();
        // Comparing one tuple reports the sprite name, divide count and difficulty together when
        // any of them is off.
        Assert.Equal(("puzzle1", 2, MiniGameManagerBase.EDifficulty.Normal), (level.sprite.name, level.divideNum, level.difficulty));
        // NORMAL gives divideNum 2 and three panels, the 2x2 board with one gap that Solve is
        // built for.
        Assert.Equal(3, Object.FindObjectOfType<PuzzleGameManager>().panelList.Count);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void D3_D6_D7_ASolvedPuzzleIsClearedRankedAndShownAndUnlocksTheNext()
    {
        World.Room();
        Games.Register();
        StartPuzzle(0, PuzzleTitle.PUZZLE_DIFFICULTY.EASY);
        var game = Object.FindObjectOfType<PuzzleGameManager>();
        Assert.Equal("Main", game.nowStateName);
        Solve(game);
        // One frame after the last tap's wait, the state has to read Clear.
        Host.Step();
        Assert.Equal("Clear", game.nowStateName);
        // 3.5 seconds of run time let ClearLogo and LastPanel appear before any click is tried.
        Host.RunSeconds(3.5f);
        Assert.NotNull(GameObject.Find("ClearLogo"));
        Assert.NotNull(GameObject.Find("LastPanel"));
        World.Click(new Vector3(0, 0, 0));                          // not yet: the logo still plays
        Assert.Equal("PuzzleGame", GameManager.Instance.NowSceneName);
        // AcceptInput is called directly, then the same click as before moves on to the result
        // scene.
        Object.FindObjectOfType<ClearLogo>().AcceptInput();
        World.Click(new Vector3(0, 0, 0));
        World.RunUntil("PuzzleGameResult");

        float time = Object.FindObjectOfType<ResultData>().time;
        // The clear time must lie between 0.1 and 30 seconds; the same float is then expected in
        // both text fields and in the prefs.
        Assert.InRange(time, 0.1f, 30f);
        Assert.Equal(Utility.FloatToTimeText(time), GameObject.Find("ResultTime").GetComponent<Text>().text);
        Assert.Equal(Utility.FloatToTimeText(time), GameObject.Find("BestTime").GetComponent<Text>().text);
        // On the first clear the best time equals this time, so NewRecord must show.
        Assert.NotNull(GameObject.Find("NewRecord"));
        // The prefs keys are compared as exact strings, so renaming a key in the game fails these
        // two asserts.
        Assert.Equal(1, PlayerPrefs.GetInt("CLEARPUZZLE", 0));
        Assert.Equal(time, PlayerPrefs.GetFloat("PuzzleClearTimepuzzle100", 0));

        Object.FindObjectOfType<ResultSceneController>().Ranking();
        World.RunUntil("PuzzleRanking");
        var easy = GameObject.Find("RankingEasy/ClearTime0").GetComponent<Text>();
        Assert.Equal(Utility.FloatToTimeText(time), easy.text);
        Assert.Equal("puzzle1", GameObject.Find("Picture").GetComponent<SpriteRenderer>().sprite.name);
        // Next moves the ranking to the next picture: the same Text object now reads "0 : 00" and
        // the picture is puzzle2.
        Object.FindObjectOfType<ChangePictureButton>().Next();
        Assert.Equal("0 : 00", easy.text);
        Assert.Equal("puzzle2", GameObject.Find("Picture").GetComponent<SpriteRenderer>().sprite.name);

        GameManager.Instance.LoadLevel("PuzzuleTitle", 0.3f);
        World.RunUntil("PuzzuleTitle");
        // Clearing puzzle 0 removes the lock image from puzzle 1 on the reloaded title.
        Assert.False(Object.FindObjectsOfType<SelectPuzzleButton>().Single(b => b.ID == 1).noReleaseImage.activeSelf);
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>
    /// Runs 3.2 seconds from wherever the caller left the game and expects Gameover, so callers
    /// first use up enough time for that to hold; the logo gets FinishAnima before the click that
    /// must bring up Continue. Returns the manager found before the wait.
    /// </summary>
    static PuzzleGameManager GameOver()
    {
        var game = Object.FindObjectOfType<PuzzleGameManager>();
        Host.RunSeconds(3.2f);
        Assert.Equal("Gameover", game.nowStateName);
        var logo = GameObject.Find("GameoverLogo");
        logo.SendMessage("FinishAnima");
        World.Click(new Vector3(0, 0, 0));
        Assert.NotNull(GameObject.Find("Continue"));
        return game;
    }

    [Fact]
    public void D8_PauseAndHelpStopTheTimerAndAGameOverContinuesWithCurrencyOrGivesUp()
    {
        // One donyatsubou is given in setup, so only one paid continue is possible below.
        World.Room(() => ChargeItemManager.GetInstance().AddDonyatsubouCount(1));
        Games.Register();
        StartPuzzle(0, PuzzleTitle.PUZZLE_DIFFICULTY.HARD);
        var game = Object.FindObjectOfType<PuzzleGameManager>();
        // Pause and help menus are built inactive and wired here; the help menu gets its three
        // named children before HelpMenu is added.
        var pauseMenu = new GameObject("PauseMenu");
        pauseMenu.SetActive(false);
        var menu = pauseMenu.AddComponent<PauseMenu>();
        menu.se = Games.Se;
        var pause = World.Add<PauseButton>("PauseButton", b => { b.menuObject = pauseMenu; b.se = Games.Se; });
        var help = new GameObject("HelpMenu");
        help.SetActive(false);
        Games.Child(help, "CompletePicture").AddComponent<SpriteRenderer>();
        Games.Child(help, "PieceNum").AddComponent<Text>();
        Games.Child(help, "ConditionForCompletion").AddComponent<Text>();
        help.AddComponent<HelpMenu>();
        var helpButton = World.Add<HelpButton>("HelpButton", b => { b.menuObject = help; b.se = Games.Se; });
        Host.Step();

        pause.PushPause();
        Assert.Equal("Pause", game.nowStateName);
        // The timer value read at pause must be unchanged after 5 seconds of run time.
        float paused = game.timer.time;
        Host.RunSeconds(5);
        Assert.Equal(paused, game.timer.time);
        helpButton.PushHelpButton();                                 // another menu is open: ignored
        Assert.False(help.activeSelf);
        menu.ExitPause();
        Assert.Equal("Main", game.nowStateName);
        helpButton.PushHelpButton();
        Host.Step();
        // Both help texts are compared literally for puzzle 0 on HARD.
        Assert.Equal("8ピース", GameObject.Find("HelpMenu/PieceNum").GetComponent<Text>().text);
        Assert.Equal("0:03以内にクリア!", GameObject.Find("HelpMenu/ConditionForCompletion").GetComponent<Text>().text);
        // A third push closes the help again, and the state stays Main.
        helpButton.PushHelpButton();
        Assert.Equal("Main", game.nowStateName);

        GameOver();
        var cont = Object.FindObjectOfType<Continue>();
        // Continuing with one donyatsubou takes the Use path; Yes spends it, sets isContinue, sets
        // goalTime to 23 and removes Continue, and after the countdown the game is back in Main.
        cont.PushUseDnyatsubouButton();
        Assert.Equal("BackImage/Continue Button/Use", World.Shown());
        UseDonyatsubouChecker.Instance.Yes();
        Assert.Equal(0, ChargeItemManager.GetInstance().GetDonyatsubouCount());
        Assert.True(game.isContinue);
        Assert.Equal(23f, game.timer.goalTime);
        Assert.Null(GameObject.Find("Continue"));
        Games.CountEnds();
        Assert.Equal("Main", game.nowStateName);

        // Twenty more seconds plus GameOver's own wait bring the second game over, now with no
        // donyatsubou left, so the NotEnoughDonyatsubou path shows.
        Host.RunSeconds(20);
        GameOver();
        Object.FindObjectOfType<Continue>().PushUseDnyatsubouButton();
        Assert.Equal("BackImage/NotEnoughDonyatsubou Button/NotEnoughDonyatsubou", World.Shown());
        UseDonyatsubouChecker.Instance.No();
        // Giving up returns to the title and removes the game's level data clone.
        Object.FindObjectOfType<Continue>().PushGiveUpButton();
        World.RunUntil("PuzzuleTitle");
        Assert.Null(GameObject.Find("PuzzleLevelData(Clone)"));
        Assert.Single(Object.FindObjectsOfType<LevelData>());        // the title's own, fresh
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void C8_ARewardedVideoContinuesAMinigameThreeTimesADayAndTheBannerHidesWhileFading()
    {
        World.New();
        AdfurikunUtility utility = null;
        // The builder keyed "Main" runs when the room is made during Boot, adding both ad objects
        // and keeping the utility for the asserts.
        World.Extra["Main"] = () => { utility = World.Add<AdfurikunUtility>("AdfurikunUtility"); World.Add<AdfurikunManager>("AdfurikunManager"); };
        World.Boot();
        Host.Step();
        // One banner is added at start.
        Assert.Single(utility.added);
        Assert.Contains(0, utility.shown);                           // shown once the fade into the room ends
        PlayerDateManager.Instance.FinTutorial(1);
        Games.Register();
        GameManager.Instance.LoadLevel("PuzzuleTitle", 0.3f);
        Host.Step();
        Assert.Empty(utility.shown);                                 // hidden while fading
        World.RunUntil("PuzzuleTitle");

        // One movie play is counted before the game, so the first continue below brings the count
        // to 2.
        AdvertisementManager.GetInstance().IncreaseCountOfPlayMovie();
        StartPuzzle(0, PuzzleTitle.PUZZLE_DIFFICULTY.HARD);
        // The text object is activated only after both of its child texts exist.
        var remaining = new GameObject("Remaining");
        remaining.SetActive(false);
        Games.Child(remaining, "MaxNumOfSeeMovie").AddComponent<Text>();
        var left = Games.Child(remaining, "RemainingSeeMovie").AddComponent<Text>();
        remaining.AddComponent<RemainigShowMovieText>();
        remaining.SetActive(true);

        var game = GameOver();
        Object.FindObjectOfType<Continue>().PushSeeAdvertiseMovieButton();
        Assert.True(game.isContinue);
        Assert.Equal(2, AdvertisementManager.GetInstance().countOfPlayMovie);
        Host.Step();
        // One frame after the continue, the remaining-count text reads "1".
        Assert.Equal("1", left.text);
        Games.CountEnds();
        Host.RunSeconds(20);
        GameOver();
        Object.FindObjectOfType<Continue>().PushSeeAdvertiseMovieButton();
        Games.CountEnds();
        Host.RunSeconds(40);
        GameOver();
        Object.FindObjectOfType<Continue>().PushSeeAdvertiseMovieButton();   // the fourth: refused
        // Refused means Continue stays on screen and the saved count stays at 3.
        Assert.NotNull(GameObject.Find("Continue"));
        Assert.Equal(3, PlayerPrefs.GetInt("CountOfPlayMovie", 0));

        // A ShowMovie button built after the limit is disabled, with its image's red channel at
        // 0.5.
        var buttonObj = new GameObject("ShowMovie");
        buttonObj.SetActive(false);
        var button = buttonObj.AddComponent<Button>();
        var image = buttonObj.AddComponent<Image>();
        buttonObj.AddComponent<ShowAdvertisementMovieButton>();
        buttonObj.SetActive(true);
        Host.Step();
        Assert.False(button.enabled);
        Assert.Equal(0.5f, image.color.r);
    }
}
