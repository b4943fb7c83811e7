/*
 * Shows the best score for the difficulty just played, read from the top ranking slot after
 * StateClear has updated the ranking; an empty slot shows 0.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StrokeCat
{
	public class ResultBestScore : MonoBehaviour
	{

		void Start()
		{
			Text resultText = GetComponent<Text>();
			ResultData data = GameObject.FindObjectOfType<ResultData>();
			RankingData score = RankingManager.GetInstance().GetRankingDataList(data.difficulty)[0];
			string bestScore = score.heartNum < int.MaxValue ? score.heartNum.ToString() : "0";
			resultText.text = bestScore + "こ";
		}
	}
}
