/*
 * Keeps the top heart counts for each of the three difficulties and stores them with PlayerPrefs.
 * One instance survives scene loads and loads every slot when it is created. UpdateRanking inserts
 * a finished run's score unless the run was a continue. All slots are written back after a change
 * and on quit.
 */
using UnityEngine;
using System.Collections.Generic;

namespace StrokeCat
{
	public class RankingManager : RankingManagerBase
	{
		private static RankingManager instance;

		/// <summary>
		/// One ranked list per difficulty, each holding rankNum entries, ordered from best to
		/// worst.
		/// </summary>
		private Dictionary<MiniGameManagerBase.EDifficulty, List<RankingData>> rankingDataList;

		//セーブに使うキー
		private string[] heartNumKey;

		//クリア回数(e,n,hのランキング分まで存在)と取得ハート数のキー数
		private MiniGameManagerBase.EDifficulty[] diffList = new[]
		{
			MiniGameManagerBase.EDifficulty.Easy ,
			MiniGameManagerBase.EDifficulty.Normal,
			MiniGameManagerBase.EDifficulty.Hard ,
		};

		void Awake()
		{
			// The first instance is kept across scenes; later copies, such as one in a reloaded
			// scene, destroy themselves.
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
			rankingDataList = new Dictionary<MiniGameManagerBase.EDifficulty, List<RankingData>>();

			int rankNum = RankingManagerBase.rankNum;

			heartNumKey = new string[diffList.Length * rankNum];

			for (int diffIdx = 0; diffIdx < diffList.Length; ++diffIdx)
			{
				List<RankingData> innerRankDataList = new List<RankingData>();

				MiniGameManagerBase.EDifficulty nowDifficulty = diffList[diffIdx];
				rankingDataList.Add(nowDifficulty, innerRankDataList);

				for (int rankIdx = 0; rankIdx < rankNum; ++rankIdx)
				{
					int nowDiffBaseIdx = diffIdx * diffList.Length;

					// The slot index is diffIdx * 3 + rankIdx, and the key ends in both digits;
					// for example, Normal (1) at rank 2 becomes NekonadeHeartNumKey12.
					heartNumKey[nowDiffBaseIdx + rankIdx] = "NekonadeHeartNumKey" + diffIdx.ToString() + rankIdx.ToString();

					RankingData data = new RankingData();
					// A missing key loads as int.MaxValue, the empty-slot marker, which displays
					// and compares as 0.
					data.heartNum = PlayerPrefs.GetInt(heartNumKey[nowDiffBaseIdx + rankIdx], int.MaxValue);
					innerRankDataList.Add(data);
				}
			}

		}

		public static global::StrokeCat.RankingManager GetInstance()
		{
			if (instance == null)
			{
				// AddComponent runs Awake at once, which sets instance before it is returned.
				GameObject obj = new GameObject();
				obj.name = "NekonadeRankingManager";
				obj.AddComponent<RankingManager>();
			}
			return instance;
		}
		//結果データでランキング更新して該当サイズがなければ削除して不正までおしき
		public override void UpdateRanking(ResultDataBase resultData, bool isContinue)
		{

			ResultData data = resultData as ResultData;
			if (data == null)
			{
				return;
			}

			// Cleared on every call so a new-best flag from an earlier run never carries over.
			isNewScore = false;

			//コンテニューはスコアに記憶しない
			if (isContinue)
			{
				return;
			}

			List<RankingData> nowRankingDataList = GetRankingDataList(data.difficulty);

			for (int i = 0; i < nowRankingDataList.Count; ++i)
			{
				//順位取引で登録かどうかをチェック
				int nowHeartNum = nowRankingDataList[i].heartNum != int.MaxValue ? nowRankingDataList[i].heartNum : 0;
				if (data.heartNum > (nowHeartNum))
				{
					RankingData newRankData = new RankingData();
					newRankData.heartNum = data.heartNum;
					nowRankingDataList.Insert(i, newRankData);
					//末尾のデータを削除(ランキングリストの上限は固定)
					nowRankingDataList.RemoveAt(nowRankingDataList.Count - 1);

					// Only a new first place sets isNewScore.
					if (i == 0)
					{
						isNewScore = true;
						Debug.Log("記録更新!!");
					}

					// Saves every difficulty, not just the one played.
					SaveScore();
					Debug.Log("ねこなでの記録更新");
					return;
				}
			}

			return;
		}
		//スコアランキングデータの保存
		private void SaveScore()
		{
			for (int i = 0; i < diffList.Length; ++i)
			{
				List<RankingData> nowRankingDataList = GetRankingDataList(diffList[i]);
				for (int j = 0; j < RankingManagerBase.rankNum; ++j)
				{
					int nowSaveBaseIdx = i * diffList.Length;

					// Empty slots are written as int.MaxValue so they load back as empty.
					PlayerPrefs.SetInt(heartNumKey[nowSaveBaseIdx + j], nowRankingDataList[j].heartNum);
					PlayerPrefs.Save();
				}
			}
		}

		//ディフィカルティーを指定してランキングデータを取得
		public List<RankingData> GetRankingDataList(MiniGameManagerBase.EDifficulty difficulty)
		{
			// A difficulty outside the three loaded throws KeyNotFoundException.
			return rankingDataList[difficulty];
		}

		void OnApplicationQuit()
		{
			SaveScore();
		}
	}
}
