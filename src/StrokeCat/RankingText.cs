/*
 * Fills one difficulty's ranking board once at start. The difficulty is set in the inspector, and
 * the child Texts NadeCount0, NadeCount1 and so on get each rank's heart count, with empty slots
 * shown as 0.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

namespace StrokeCat
{
	public class RankingText : MonoBehaviour
	{

		private RankingManager rankingManager;

		public MiniGameManagerBase.EDifficulty difficulty;

		void Start()
		{
			rankingManager = RankingManager.GetInstance();
			for (int rankNum = 0; rankNum < RankingManagerBase.rankNum; ++rankNum)
			{
				string textName = "NadeCount" + rankNum;
				Text text = transform.FindChild(textName).GetComponent<Text>();
				List<RankingData> rankingDataList = rankingManager.GetRankingDataList(difficulty);
				text.text = (rankingDataList[rankNum].heartNum != int.MaxValue ? rankingDataList[rankNum].heartNum : 0) + "こ";
			}
		}
	}
}
