/*
 * Inspector settings for one puzzle level: picture, grid division count, time limit and
 * difficulty, read by PuzzleGameManager.
 */
using StrokeCat;
using UnityEngine;

namespace Puzzle
{
    //難易度情報
    public class LevelData : LevelDataBase
    {
        //画像
        public Sprite sprite;
        //画像を分割する数
        public int divideNum;
        //制限時間
        public float timeLimit;

        public MiniGameManagerBase.EDifficulty difficulty;
    }
}
