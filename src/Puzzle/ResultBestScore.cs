/*
 * Shows the best clear time for the current stage and difficulty in this Text. It reads the
 * ResultData kept from the puzzle scene and the first entry of the ranking list for that sprite
 * name and difficulty.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Puzzle
{
    public class ResultBestScore : MonoBehaviour
    {
        void Start()
        {
            Text textTime = GetComponent<Text>();

            ResultData result = FindObjectOfType<ResultData>();
            var bestScore = RankingManager.GetInstance().GetRankingDataList(result.sprite.name, result.difficulty);
            
            //ベストタイムを記録の更新によって表示
            float bestTime = bestScore[0].clearTime;
            // A clearTime of float.MaxValue is displayed as 0.
            bestTime = bestTime >= float.MaxValue ? 0f : bestTime;
            textTime.text = Utility.FloatToTimeText(bestTime);
        }
    }
}
