/*
 * Holds the StrokeCat level settings: time limit, clear count, cat speed, appearance interval,
 * rateOfFeint and difficulty.
 */
using UnityEngine;

namespace StrokeCat
{
	public class LevelData : LevelDataBase
	{
        public float timeLimit;
        //ネコの顔をクリックするとカウント増える
        public int clearCount;
        //ネコの移動スピード(左右)
        public float nekoMoveSpeed;
        //ネコを動かす頻度
        public float nekoAppearTime;
        public int rateOfFeint;
		public MiniGameManagerBase.EDifficulty difficulty;	// 難易度

		/// <summary>
		/// Values 0 to 2, separate from the MiniGameManagerBase.EDifficulty type used by the
		/// difficulty field.
		/// </summary>
		public enum EDifficulty
		{
			Easy = 0,
			Normal = 1,
			Hard = 2,
		}
	}
}
