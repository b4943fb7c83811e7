/*
 * Fills the child texts "ClearTime{i}" and "MissedCount{i}" for each rank of one difficulty, using
 * RankingManager.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Concentration
{
	public class RankingText : MonoBehaviour
	{
		public MiniGameManagerBase.EDifficulty difficulty;

		// Use this for initialization
		void Start()
		{
			RankingManager manager = RankingManager.GetInstance();
			var data = manager.GetRankingDataList(this.difficulty);

			for (int i = 0; i < RankingManagerBase.rankNum; i++)
			{
				var text = transform.FindChild("ClearTime" + i).GetComponent<Text>();
				text.text = "";

				int minutes;
				int seconds;

				// Empty slots show as 00:00 and 0. For example, 125.7 seconds truncates to 125,
				// which gives 2 minutes 5 seconds and shows as "02:05".
				float clearTime = data[i].clearTime < float.MaxValue ? data[i].clearTime : 0;
				minutes = (int)clearTime / 60;
				seconds = (int)clearTime % 60;

				if (minutes < 10)
				{
					text.text = "0";
				}

				text.text = text.text + minutes + ":";

				if (seconds < 10)
					text.text += "0";

				text.text = text.text + seconds;

				text = transform.FindChild("MissedCount" + i).GetComponent<Text>();
				text.text = (data[i].missedCount != Int32.MaxValue) ? data[i].missedCount.ToString() : "0";
			}
		}
	}
} 
