/*
 * Controls NekoNade difficulty selection and game start. OpneCheckDifficultyWindow refuses to open
 * the confirmation panel when stamina is 0 or less and shows an error canvas instead; otherwise it
 * remembers the difficulty. MoveGame, reached from the panel, spends stamina and copies that
 * difficulty's serialized settings into the LevelData on leveldateObj. It then keeps that object
 * alive across the scene load and loads StrokeCatGame.
 */
using UnityEngine;
using System;

/// <summary>
/// ねこなで管理クラス
/// </summary>
public class NekoNadeTitle : MonoBehaviour {

    /// <summary>
    /// Per-difficulty tuning set in the inspector and copied into StrokeCat.LevelData by MoveGame.
    /// </summary>
    [Serializable]
    private class NekoNadeGameStatus
    {
        public float timeLimit;
        public int clearCount;
        public float MoveSpeed;
        public float nekoAppearTime;
        public int rateOfFeint;
    }

    public enum NEKONADE_DIFFICULTY
    {
        NONE,
        EASY,
        NORMAL,
        HARD
    }

    [SerializeField]
    private NekoNadeGameStatus easyStatus;
    [SerializeField]
    private NekoNadeGameStatus normalStatus;
    [SerializeField]
    private NekoNadeGameStatus hardStatus;

    public NekoNadeDifficultyCheck checkWindow;
    public GameObject leveldateObj;

    /// <summary>
    /// Set only after the stamina check passes; MoveGame reads it.
    /// </summary>
    NEKONADE_DIFFICULTY difficulty;

    /// <summary>
    /// 難易度選択後の確認ウィンドウをオープンする
    /// </summary>
    /// <param name="_difficulty">難易度情報</param>
    public void OpneCheckDifficultyWindow(NEKONADE_DIFFICULTY _difficulty)
    {
        // ねこなではHPを消費するのでHPが0の場合開始しない
        if(PlayerDateManager.Instance.PlayerStamina <= 0)
        {
            GameObject errorCanvas = AssetManager.instance.GetAssetFromBundle("commonprefab", "ErrorLogCanvas") as GameObject;
            // The error canvas is loaded from the commonprefab bundle and instantiated anew on
            // each refused press.
            GameObject errorLog = Instantiate(errorCanvas);
            errorLog.GetComponent<ErrorLog>().SetString(ErrorLog.ERRORLOG_TYPE.NOTENOUGH_HP);
            return;
        }
        difficulty = _difficulty;
        checkWindow.Open(difficulty);
    }

    /// <summary>
    /// ゲーム開始
    /// </summary>
    public void MoveGame()
    {
        // stamina消費
        PlayerDateManager.Instance.UseStamina();
        // 次のシーンに情報渡すぞっと
        StrokeCat.LevelData _levelData = leveldateObj.GetComponent<StrokeCat.LevelData>();

        // Only HARD copies rateOfFeint; for the other difficulties, LevelData keeps whatever value
        // it already had. NONE copies nothing.
        switch (difficulty)
        {
            case NEKONADE_DIFFICULTY.EASY:
                _levelData.timeLimit = easyStatus.timeLimit;
                _levelData.clearCount = easyStatus.clearCount;
                _levelData.nekoMoveSpeed = easyStatus.MoveSpeed;
                _levelData.nekoAppearTime = easyStatus.nekoAppearTime;
                _levelData.difficulty = MiniGameManagerBase.EDifficulty.Easy;
                break;
            case NEKONADE_DIFFICULTY.NORMAL:
                _levelData.timeLimit = normalStatus.timeLimit;
                _levelData.clearCount = normalStatus.clearCount;
                _levelData.nekoMoveSpeed = normalStatus.MoveSpeed;
                _levelData.nekoAppearTime = normalStatus.nekoAppearTime;
                _levelData.difficulty = MiniGameManagerBase.EDifficulty.Normal;
                break;
            case NEKONADE_DIFFICULTY.HARD:
                _levelData.timeLimit = hardStatus.timeLimit;
                _levelData.clearCount = hardStatus.clearCount;
                _levelData.nekoMoveSpeed = hardStatus.MoveSpeed;
                _levelData.nekoAppearTime = hardStatus.nekoAppearTime;
                _levelData.rateOfFeint = hardStatus.rateOfFeint;
                _levelData.difficulty = MiniGameManagerBase.EDifficulty.Hard;
                break;
        }
        // 次のシーンに情報をわたすぞっと
        DontDestroyOnLoad(leveldateObj);
        FadeManager.Instance.LoadLevel("StrokeCatGame", 0.3f);
    }
}
