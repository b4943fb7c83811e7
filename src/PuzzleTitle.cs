/*
 * Runs the puzzle selection flow. OpenDifficultyWindow checks stamina and remembers the chosen
 * picture. OpenDifficultyCheckWindow records the chosen difficulty. MoveGame spends stamina,
 * writes sprite, piece count, time limit and difficulty into the LevelData on passDateObj, keeps
 * that object across the scene change and loads PuzzleGame. MoveGame reads the sprite and
 * difficulty stored by the other two calls, so they must come first.
 */
using UnityEngine;
using UnityEngine.UI;

public class PuzzleTitle : MonoBehaviour
{
    /// <summary>
    /// Settings for each difficulty, set in the Inspector. The defaults are 4 divisions and a
    /// 40-second limit.
    /// </summary>
    [System.Serializable]
    private class PuzzleGameStatus
    {
        public int divideNum = 4;       //分割数
        public float timeLimit = 40.0f; //制限時間
    }
    [SerializeField] private PuzzleGameStatus easyStatus;
    [SerializeField] private PuzzleGameStatus normalStatus;
    [SerializeField] private PuzzleGameStatus hardStatus;

    public PuzzleDifficultyWindow difficultyWindow;
    public PuzzleDifficultyCheck difficultyCheck;
    public GameObject passDateObj;
    public Sprite[] puzzleSprites;

    private Sprite puzzleSprite;                //背景のスプライト
    private PUZZLE_DIFFICULTY difficulty;       //選択した難易度

    //難易度
    public enum PUZZLE_DIFFICULTY
    {
        /// <summary>
        /// NONE matches no case in MoveGame, so LevelData keeps whatever divideNum, timeLimit and
        /// difficulty it already held.
        /// </summary>
        NONE,
        EASY,
        NORMAL,
        HARD,
    }
    //難易度ウィンドウ
    public void OpenDifficultyWindow(int puzzleID)
    {
        //スタミナがなければ弾く
        if(PlayerDateManager.Instance.PlayerStamina <= 0)
        {
            //必要なオブジェクトをロード
            GameObject errorPrefab = AssetManager.instance.GetAssetFromBundle("commonprefab", "ErrorLogCanvas") as GameObject;

            //インスタンス化
            GameObject errorCanvas = Instantiate(errorPrefab);
            //エラーログに行く
            errorCanvas.GetComponent<ErrorLog>().SetString(ErrorLog.ERRORLOG_TYPE.NOTENOUGH_HP);
            // With zero or negative stamina, only the NOTENOUGH_HP error canvas appears. No sprite
            // is stored and no window opens.
            return;
        }
        //難易度を選ばせる
        puzzleSprite = puzzleSprites[puzzleID];
        // puzzleID indexes puzzleSprites directly, so it must be below that array's length.
        difficultyWindow.Open(puzzleID);
        SelectPuzzleDate.Instance.PuzzleID = puzzleID;
    }
    public void OpenDifficultyCheckWindow(PUZZLE_DIFFICULTY _difficulty)
    {
        difficulty = _difficulty;
        difficultyCheck.Open(_difficulty);
    }
    //ゲームに遷移する
    public void MoveGame()
    {
        //スタミナを消費
        PlayerDateManager.Instance.UseStamina();

        //データを渡す
        passDateObj.GetComponent<Puzzle.LevelData>().sprite = puzzleSprite;
        Puzzle.LevelData levelData = passDateObj.GetComponent<Puzzle.LevelData>();
        switch (difficulty)
        {
            case PUZZLE_DIFFICULTY.EASY:
                levelData.divideNum = easyStatus.divideNum;
                levelData.timeLimit = easyStatus.timeLimit;
                levelData.difficulty = MiniGameManagerBase.EDifficulty.Easy;
                break;
            case PUZZLE_DIFFICULTY.NORMAL:
                levelData.divideNum = normalStatus.divideNum;
                levelData.timeLimit = normalStatus.timeLimit;
                levelData.difficulty = MiniGameManagerBase.EDifficulty.Normal;
                break;
            case PUZZLE_DIFFICULTY.HARD:
                levelData.divideNum = hardStatus.divideNum;
                levelData.timeLimit = hardStatus.timeLimit;
                levelData.difficulty = MiniGameManagerBase.EDifficulty.Hard;
                break;
        }
        // Keeps the LevelData object alive into the PuzzleGame scene.
        DontDestroyOnLoad(passDateObj.gameObject);

        //パズルシーンで必要なデータを渡す
        Puzzle.GameDataFactory.Instance.PrepareGameData(puzzleSprite, passDateObj.GetComponent<Puzzle.LevelData>().divideNum);
        //遷移
        GameManager.Instance.LoadLevel("PuzzleGame", 0.3f);
    }
}
