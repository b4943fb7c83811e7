/*
 * Shows the top-ranked miss count or clear time for the difficulty stored in the scene's
 * ResultData, with 0 for an empty slot. StateClear updates the ranking before the result scene
 * loads, so the value shown can be the run just finished.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Concentration
{
	public class ResultBestScoreText : MonoBehaviour
	{


		public enum ScoreType
		{
			MissedCount,
			Time
		}

		public ScoreType type;

		// Use this for initialization
		void Start()
		{
			var result = FindObjectOfType<ResultData>();
			var manager = RankingManager.GetInstance();

			var list = manager.GetRankingDataList(result.difficulty);

			var text = GetComponent<Text>();

			switch (type)
			{
				case ScoreType.MissedCount:
					int missedCount = list[0].missedCount < int.MaxValue ? list[0].missedCount : 0;
					text.text = missedCount.ToString();
					break;

				case ScoreType.Time:
					float time = list[0].clearTime < float.MaxValue ? list[0].clearTime : 0;
					text.text = Utility.FloatToTimeText( time);
					break;
			}
		}


	}
} 
