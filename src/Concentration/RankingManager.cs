/*
 * Keeps a best-results table for each of three difficulties in one object that survives scene
 * loads, and any second copy destroys itself in Awake. Entries are loaded from and saved to
 * PlayerPrefs, with float.MaxValue and int.MaxValue marking empty slots so any real result ranks
 * above them. StateClear submits cleared runs through UpdateRanking, and the ranking and result
 * screens read the lists back.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Concentration
{
	public class RankingData
	{
		public float clearTime = 0;
		public int missedCount = 0;

	}

	public class RankingManager : RankingManagerBase
	{


		static RankingManager instance = null;
		private Dictionary<MiniGameManagerBase.EDifficulty, List<RankingData> > rankingDataList;

		MiniGameManagerBase.EDifficulty[] diffList = new MiniGameManagerBase.EDifficulty[] 
		{
			MiniGameManagerBase.EDifficulty.Easy,
			MiniGameManagerBase.EDifficulty.Normal,
			MiniGameManagerBase.EDifficulty.Hard
		};

		string[] clearTimeKey;
		string[] missedCountKey;

		void Awake()
		{
			if( instance == null)
			{
				instance = this;
				DontDestroyOnLoad(gameObject);

				isNewScore = false;
				InitRankData();

			}
			else
			{
				Destroy(gameObject);
			}
		}

		private void InitRankData()
		{
			rankingDataList = new Dictionary<MiniGameManagerBase.EDifficulty, List<RankingData>>();
			int rankNum = RankingManagerBase.rankNum;
			
			clearTimeKey = new string[rankNum * diffList.Length];
			missedCountKey = new string[rankNum * diffList.Length];

			for (int iDiff = 0; iDiff < diffList.Length; iDiff++)
			{
				var data = new List<RankingData>();
				rankingDataList.Add(diffList[iDiff], data);

				for (int iRank = 0; iRank < rankNum; iRank++)
				{
					// Flat index into the key arrays: with rankNum 5, slot 3 of Hard is 2 × 5 + 3
					// = 13. The key is the prefix followed by both digits, such as "23".
					int id = iDiff * rankNum + iRank;
					clearTimeKey[id] = "ConcentrationClearTime" + iDiff.ToString() + iRank.ToString();
					missedCountKey[id] = "ConcentrationMissedCount" + iDiff.ToString() + iRank.ToString();

					var rd = new RankingData();
					rd.clearTime = PlayerPrefs.GetFloat(clearTimeKey[id], float.MaxValue);
					rd.missedCount = PlayerPrefs.GetInt(missedCountKey[id], int.MaxValue);

					rankingDataList[diffList[iDiff]].Add(rd);
				}
			}
		}

		public static RankingManager GetInstance()
		{
			return instance;
		}

		public override void UpdateRanking(ResultDataBase resultData, bool isContinue)
		{
			var newData = resultData as ResultData;

			if (newData == null)
				return;

			// The flag is reset before the continue check, so a continued run leaves it false and
			// is never entered into the table.
			this.isNewScore = false;

			if (isContinue)
				return;

			var newRankingData = new RankingData();
			newRankingData.clearTime = newData.time;
			newRankingData.missedCount = newData.missedCount;

			List<RankingData> rankingData = rankingDataList[newData.difficulty];


			for (int i = 0; i < RankingManagerBase.rankNum; i++)
			{
				// Times compare by whole seconds, so 62.9 against 62.4 is a tie decided by fewer
				// misses, and a full tie moves on to the next slot. Inserting and then removing
				// the last entry keeps each list at rankNum entries.
				float newTime = Mathf.Floor(newRankingData.clearTime);
				float oldTime = Mathf.Floor( rankingData[i].clearTime);

				if (newTime < oldTime)
				{
					rankingData.Insert(i, newRankingData);
					rankingData.RemoveAt(rankingData.Count - 1);

					SaveScore();
					if (i == 0)
					{
						isNewScore = true;
						Debug.Log("記録更新!!");
					}
					return;
				}
				else if (newTime == oldTime)
				{
					if (rankingData[i].missedCount > newRankingData.missedCount)
					{
						rankingData.Insert(i, newRankingData);
						rankingData.RemoveAt(rankingData.Count - 1);

						SaveScore();
						if (i == 0)
						{
							isNewScore = true;
							Debug.Log("記録更新!!");
						}
						return;
					}
				}
			}
		}

		private void SaveScore()
		{
			for( int iDiff = 0; iDiff < diffList.Length; iDiff++)
			{
				for (int iRank = 0; iRank < RankingManagerBase.rankNum; iRank++)
				{
					int id = iDiff * RankingManagerBase.rankNum + iRank;
					var data = rankingDataList[diffList[iDiff]];

					PlayerPrefs.SetFloat(clearTimeKey[id], data[iRank].clearTime);
					PlayerPrefs.SetInt(missedCountKey[id], data[iRank].missedCount);
				}
			}

			PlayerPrefs.Save();
		}

		public List<RankingData> GetRankingDataList(MiniGameManagerBase.EDifficulty difficulty)
		{
			return rankingDataList[difficulty];
		}
	}
}
