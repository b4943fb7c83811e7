/*
 * Holds one ranking entry's clear time; float.MaxValue marks an empty slot.
 */
using UnityEngine;

namespace Puzzle
{
    //クリア時間の数値を管理
    public class RankingData : MonoBehaviour
    {
        public float clearTime;
    }

}
