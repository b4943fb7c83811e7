using UnityEngine;

namespace Puzzle
{
    public class ResultData : ResultDataBase
    {
        public Sprite sprite;			//これ=ステージ名

        /// <summary>
        /// リザルトで表示する時間
        /// </summary>
        public float time;
        public MiniGameManagerBase.EDifficulty difficulty;	// 難易度　MiniGameManagerからもらう
    }
}
