/*
 * Draws a mini-game reward by weighted chance and records neko and goods rewards as released.
 * GetReward reads the difficulty from the result object of the current result scene and builds a
 * cumulative table from that difficulty's weights. It redraws until a draw lands on a type that
 * can still be given. It then turns the type into rewardID, falling back to STAMP when no neko of
 * the drawn class remains. Callers read rewardType and rewardID after GetReward returns.
 */
using UnityEngine;
using Puzzle;

/// <summary>
/// ミニゲームの報酬管理
/// </summary>
public class MiniGameRewardGetter : MonoBehaviour {

    public enum REWARD_TYPE
    {
        NONE,
        ITEM1,
        ITEM2,
        ITEM3,
        NEKOM,
        NEKOS,
        STAMP,
        HP,
        PAYITEM,
        GOODS,
    }

    enum TABLE_TYPE
    {
        NONE,
        DEFAULT,
        NEKO,
        GOODS,
        ALL
    }

    /// <summary>
    /// Outputs of GetReward; for a drawn STAMP, HP or PAYITEM, rewardID keeps its old value.
    /// </summary>
    public REWARD_TYPE rewardType { get; set; }
    public int rewardID { get; set; }

    /// <summary>
    /// Copied from rewardType every frame in Update.
    /// </summary>
    public REWARD_TYPE RewardType;
    TABLE_TYPE tableType;

    /// <summary>
    /// Percent weights in REWARD_TYPE order starting at ITEM1: index i selects type i + 1.
    /// </summary>
    public float[] easyProbabillity;
    public float[] normalProbabillity;
    public float[] hardProbabillity;

    int[] noReleaseNekoIDArray;
    int[] noReleaseGoodsIDArray;

    StrokeCat.ResultData nekonadeResult;
    Concentration.ResultData eawaseResult;
    Puzzle.ResultData puzzleResult;

    MiniGameManagerBase.EDifficulty difficulty;

    void Update()
    {
        RewardType = rewardType;
    }

    /// <summary>
    /// 報酬を受け取る
    /// </summary>
    public void GetReward()
    {
        // 最初のみホムンクルスを釣る
        if(!PlayerDateManager.Instance.TutorialFlag1)
        {
            // Until the first tutorial flag is set, the reward is always goods ID 1, with no draw.
            rewardType = REWARD_TYPE.GOODS;
            rewardID = 1;
            GoodsDateManager.Instance.SetIsRelease(rewardID, true);
            return;
        }

        // どのミニゲームかを調べる
        if(GameManager.Instance.NowSceneName == "StrokeCatGameResult")
        {
            nekonadeResult = FindObjectOfType<StrokeCat.ResultData>();
            difficulty = nekonadeResult.difficulty;
        }else if (GameManager.Instance.NowSceneName == "PuzzleGameResult")
        {
            puzzleResult = FindObjectOfType<Puzzle.ResultData>();
            difficulty = puzzleResult.difficulty;
        }
        else if (GameManager.Instance.NowSceneName == "ConcentrationGameResult")
        {
            eawaseResult = FindObjectOfType<Concentration.ResultData>();
            difficulty = eawaseResult.difficulty;
        }

        tableType = TABLE_TYPE.NONE;

        // 交換所で交換できる余裕があるか
        bool nekoFlag = true; 
        // A null list clears nekoFlag, and NEKOM and NEKOS draws are then rejected.
        noReleaseNekoIDArray = NekoDateManager.Instance.GetNoReleaseNekoIDArray(NekoDateManager.NEKOCLASS.NONE);

        if (noReleaseNekoIDArray == null)
            nekoFlag = false;

        // 未開放のホムンクルスがあるかどうか
        bool goodsFlag = true;
        noReleaseGoodsIDArray = GoodsDateManager.Instance.GetNoReleaseGoodsIDArray();

        if (noReleaseGoodsIDArray == null)
            goodsFlag = false;

        // テーブルの種類を決定
        if (nekoFlag && goodsFlag)
            tableType = TABLE_TYPE.ALL;
        else if (goodsFlag)
            tableType = TABLE_TYPE.GOODS;
        else if (nekoFlag)
            tableType = TABLE_TYPE.NEKO;
        else
            tableType = TABLE_TYPE.DEFAULT;

      

        float[] probabiltyClone = null;

        // クリア時の難易度によってテーブルを変更させる
        if (difficulty == MiniGameManagerBase.EDifficulty.Easy)
            probabiltyClone = (float[])easyProbabillity.Clone();
        else if (difficulty == MiniGameManagerBase.EDifficulty.Normal)
            probabiltyClone = (float[])normalProbabillity.Clone();
        else if (difficulty == MiniGameManagerBase.EDifficulty.Hard)
            probabiltyClone = (float[])hardProbabillity.Clone();

        // しざんち
        float[] probability = new float[probabiltyClone.Length + 1];
        // Cumulative bounds: weights {30, 20, 10} give {0, 30, 50, 60}, and band i runs from
        // probability[i] up to, but not including, probability[i + 1].
        probability[0] = 0;
        float p = 0;
        for(int i = 0; i < probabiltyClone.Length; i++)
        {
            p += probabiltyClone[i];
            probability[i + 1] = p;
        }

        // 抽選
        bool rewardFlag = false;
        // Seeded from the current millisecond times 100, so only 1000 different seeds occur.
        Random.seed = System.DateTime.Now.Millisecond * 100;
        while (!rewardFlag)
        {
            // With the bounds above, 42.7 falls in band 1 and gives ITEM2. A draw at or past the
            // last bound matches no band, and the loop draws again.
            float random = Random.Range(0, 100f);

            for (int i = 0; i < probability.Length - 1; i++)
            {
                if (probability[i] <= random && probability[i + 1] > random)
                {
                    rewardFlag = true;
                    rewardType = (REWARD_TYPE)(i + 1);

                    // A neko or goods type with nothing left to give clears rewardFlag, so the
                    // while loop draws again.
                    if (rewardType == REWARD_TYPE.NEKOM && !nekoFlag)
                        rewardFlag = false;
                    else if (rewardType == REWARD_TYPE.NEKOS && !nekoFlag)
                        rewardFlag = false;
                    else if (rewardType == REWARD_TYPE.GOODS && !goodsFlag)
                        rewardFlag = false;

                    break;
                }
            }
        }

        switch(rewardType)
        {
            case REWARD_TYPE.ITEM1:
                rewardID = 1;
                break;
            case REWARD_TYPE.ITEM2:
                rewardID = 2;
                break;
            case REWARD_TYPE.ITEM3:
                rewardID = 3;
                break;
            case REWARD_TYPE.NEKOM:
                // nekoFlag came from the NONE-class list, so the MAIN list can still be null; -1
                // then turns the reward into STAMP.
                rewardID = GetRewardNekoID(NekoDateManager.NEKOCLASS.MAIN);
                if(rewardID == -1)
                {
                    rewardType = REWARD_TYPE.STAMP;
                }
                else
                {
                    NekoDateManager.Instance.SetIsReleaseFlag(rewardID, true);
                }
                break;
            case REWARD_TYPE.NEKOS:
                rewardID = GetRewardNekoID(NekoDateManager.NEKOCLASS.SUB);
                if(rewardID == -1)
                {
                    rewardType = REWARD_TYPE.STAMP;
                }
                else
                {
                    NekoDateManager.Instance.SetIsReleaseFlag(rewardID, true);
                }
                break;
            case REWARD_TYPE.GOODS:
                rewardID = GetRewardGoodsID();
                GoodsDateManager.Instance.SetIsRelease(rewardID, true);
                break;
            case REWARD_TYPE.NONE:
                rewardType = REWARD_TYPE.STAMP;
                break;
        }
    }

    /// <summary>
    /// ねこのリソースを抽選する 報酬が残っていなかた場合は-1を返す
    /// 「 Mainならメインのねこ
    ///　　Subならセカンドのねこ
    ///　　Noneなら優先度に応じたねこ」
    /// </summary>
    /// <param name="nekoClass"></param>
    /// <returns></returns>
    int GetRewardNekoID(NekoDateManager.NEKOCLASS nekoClass)
    {
        // Picks uniformly from the unreleased IDs of the given class, or returns -1 when that list
        // is null.
        int[] nekoArray = NekoDateManager.Instance.GetNoReleaseNekoIDArray(nekoClass);
        if (nekoArray == null)
            return -1;

        Random.seed = System.DateTime.Now.Millisecond * 100;
        int i = Random.Range(0, nekoArray.Length);
        return nekoArray[i];
    }

    /// <summary>
    /// ホムンクルスを抽選する
    /// </summary>
    /// <returns></returns>
    int GetRewardGoodsID()
    {
        Random.seed = System.DateTime.Now.Millisecond * 100;
        // Uses the array filled earlier in GetReward, so it relies on that fetch having run first.
        int i = Random.Range(0, noReleaseGoodsIDArray.Length);
        return noReleaseGoodsIDArray[i];
    }
}
