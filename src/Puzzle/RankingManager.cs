/*
 * Keeps the best clear times for every puzzle picture and difficulty, persisted in PlayerPrefs. A
 * single instance survives scene loads. On Awake it builds a table from picture name to difficulty
 * to a list of rankNum entries, each loaded from its own key. UpdateRanking inserts a new time
 * into the matching list while keeping its length fixed, then writes every entry back. The ranking
 * screen reads the lists, the picture set and the last cleared picture through the accessors.
 */
using UnityEngine;
using System.Collections.Generic;
using StrokeCat;

namespace Puzzle
{ 
    //ランキングを管理する。(セーブ、ロード、更新...etc)
    public class RankingManager : RankingManagerBase
    {
        private static RankingManager instance;

        //難易度別
        private MiniGameManagerBase.EDifficulty[] diffList =
        {
            MiniGameManagerBase.EDifficulty.Easy,
            MiniGameManagerBase.EDifficulty.Normal,
            MiniGameManagerBase.EDifficulty.Hard,
        };

        //画像と<難易度とクリア時間のリスト>
        private Dictionary<string, Dictionary<MiniGameManagerBase.EDifficulty, List<RankingData>>> rankingDataList;

        /// <summary>
        /// One PlayerPrefs key per picture, difficulty and rank, stored flat in the same order as
        /// the nested loops below.
        /// </summary>
        private string[] clearTimeKey;

        private Sprite clearSprite;
        public Sprite[] sprites;

        void Awake()
        {
            if (instance == null)
            {
                instance = this;
                DontDestroyOnLoad(gameObject);

                InitRankData();
            }
            else
            {
                Destroy(gameObject);
            }
        }

        void InitRankData()
        {
            rankingDataList =
                new Dictionary<string, Dictionary<MiniGameManagerBase.EDifficulty, List<RankingData>>>();

            int rankNum = RankingManagerBase.rankNum; //表示するランキングの順位

            //格納する情報から必要な要素数を計算する
            //パズルの絵の数 × ランキング順位 × 難易度の数
            clearTimeKey = new string[sprites.Length * rankNum * diffList.Length];

            //バズルの絵の数だけ回す
            for (int k = 0; k < sprites.Length; k++)
            {
                //<難易度とクリアタイム>を格納する連想配列
                Dictionary<MiniGameManagerBase.EDifficulty, List<RankingData>> diffAndTimeList =
                    new Dictionary<MiniGameManagerBase.EDifficulty, List<RankingData>>();
                Sprite sprite = sprites[k];
                // Picture names must be distinct, since Dictionary.Add throws on a repeated key.
                rankingDataList.Add(sprite.name, diffAndTimeList);

                //難易度の数だけ回す
                for (int i = 0; i < diffList.Length; i++)
                {
                    //<クリアタイム>をを格納するリスト
                    List<RankingData> clearTimeList = new List<RankingData>();
                    MiniGameManagerBase.EDifficulty diff = diffList[i];

                    rankingDataList[sprite.name].Add(diff, clearTimeList);

                    //ランキングに表示する順位の数だけ回す
                    for (int j = 0; j < rankNum; j++)
                    {
                        // Example with rankNum 3 and three difficulties: picture 1, difficulty
                        // index 2, rank 0 gives 1 * 9 + 2 * 3 + 0 = 15.
                        int index = k * (diffList.Length * rankNum) + i * rankNum + j;
                        clearTimeKey[index] =
                            "PuzzleClearTime" + sprite.name + i.ToString() + j.ToString(); //パズルの絵の難易度の何番目データかを区別する
                        RankingData rank = new RankingData();
                        // A missing key reads as float.MaxValue, which marks an unused slot.
                        rank.clearTime = PlayerPrefs.GetFloat(clearTimeKey[index], float.MaxValue);
                        rankingDataList[sprite.name][diff].Add(rank);
                    }
                }
            }
        }

        public static RankingManager GetInstance()
        {
            return instance;
        }

        public override void UpdateRanking(ResultDataBase resultData, bool isContinue)
        {
            ResultData result = resultData as ResultData;
            // Anything other than this game's ResultData is ignored and leaves isNewScore as it
            // was.
            if (result == null)
            {
                return;
            }

            //クリア後継続していたらランキング更新せず終了
            isNewScore = false;
            // isNewScore is cleared first, so a continued run never reports a new record.
            if (isContinue)
            {
                return;
            }

            clearSprite = result.sprite;

            List<RankingData> rankingDataList = GetRankingDataList(result.sprite.name, result.difficulty);

            for (int i = 0; i < rankingDataList.Count; i++)
            {
                // Times are compared in whole seconds, and the new time must be strictly lower, so
                // a tie within the same second never displaces an entry. Example: with 40.2, 55.9
                // and an empty slot, a new 55.3 floors to 55. That beats neither 40 nor 55, but it
                // beats the empty slot, so it lands at rank 2.
                float clearTime = Mathf.Floor(result.time);
                float time = Mathf.Floor(rankingDataList[i].clearTime);

                //自分の記録が過去のより良い記録であるならランキングを更新する
                if (clearTime < time)
                {
                    RankingData rank = new RankingData();
                    rank.clearTime = result.time;

                    // Inserting and then removing the last entry keeps the list at rankNum
                    // entries. The unfloored time is stored.
                    rankingDataList.Insert(i, rank);
                    rankingDataList.RemoveAt(rankingDataList.Count - 1);

                    //新規ハイスコアかを保存する
                    if (i == 0)
                    {
                        isNewScore = true;
                        Debug.Log("記録更新!!");
                    }

                    // Every ranking is written back, not just the changed list, and the loop stops
                    // at the first insertion.
                    SaveScore();
                    return;
                }
            }
        }

        public List<RankingData> GetRankingDataList(string spriteName, MiniGameManagerBase.EDifficulty difficulty)
        {
            return rankingDataList[spriteName][difficulty];
        }

        //セーブ
        private void SaveScore()
        {
            int rankNum = RankingManagerBase.rankNum;

            for (int k = 0; k < sprites.Length; k++)
            {
                for (int i = 0; i < diffList.Length; i++)
                {
                    for (int j = 0; j < rankNum; j++)
                    {
                        List<RankingData> rankingDataList = GetRankingDataList(sprites[k].name, diffList[i]);

                        //パズルの絵の難易度の何番目データかを区別する
                        int index = k * (diffList.Length * rankNum) + i * rankNum + j;

                        PlayerPrefs.SetFloat(clearTimeKey[index], rankingDataList[j].clearTime);
                    }
                }
            }

            PlayerPrefs.Save();
        }

        void OnApplicationQuit()
        {
            PlayerPrefs.Save();
        }

        public Sprite GetClearSprite()
        {
            return clearSprite;
        }

        public int GetClearSpriteIndex()
        {
            for (int j = 0; j < sprites.Length; j++)
            {
                if (sprites[j].name == clearSprite.name)
                {
                    return j;
                }
            }

            // Falls back to the first picture when no name matches.
            return 0;
        }


        public Sprite GetSprite(int index)
        {
            if (index < 0 || index >= sprites.Length)
            {
                return null;
            }

            return sprites[index];
        }

        public int GetSpriteNum()
        {
            return sprites.Length;
        }

    }
}
