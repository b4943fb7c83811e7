/*
 * Shows the ranking for one difficulty of the current picture, writing each rank's time into a
 * child Text named ClearTime followed by the rank number. It refreshes on Start and whenever
 * SetSprite provides a picture. With no picture set it does nothing.
 */
using StrokeCat;
using UnityEngine;
using UnityEngine.UI;

namespace Puzzle
{
    //テキストでランキングを表示する
    public class RankingText : MonoBehaviour
    {
        public MiniGameManagerBase.EDifficulty difficulty;

        //SetTextするときの元になる画像
        private Sprite sprite;

        // Use this for initialization
        void Start()
        {
            SetText();
        }

        public void SetSprite(Sprite sprite)
        {
            this.sprite = sprite;
            SetText();
        }

        //ClearTimeのテキストにランキング情報を入れる
        private void SetText()
        {
            if (sprite == null)
            {
                return;
            }

            RankingManager rankingManager = RankingManager.GetInstance();

            var rankingDataList = rankingManager.GetRankingDataList(sprite.name, difficulty);

            for (int i = 0; i < RankingManagerBase.rankNum; i++)
            {
                // Needs one child per rank, from ClearTime0 up to rankNum minus 1.
                var highScoreText = transform.FindChild("ClearTime" + i).GetComponent<Text>();

                highScoreText.text = string.Empty;

                //表示したい値を代入
                float one = !(rankingDataList[i].clearTime >= float.MaxValue) ? rankingDataList[i].clearTime : 0;

                // Empty slots hold float.MaxValue and are shown as a time of 0.
                highScoreText.text = Utility.FloatToTimeText(one);
            }
        }
    }
}
