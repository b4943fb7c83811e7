/*
 * Holds one ranking entry's heart count; int.MaxValue marks an empty slot.
 */
using UnityEngine;

namespace StrokeCat
{
	public class RankingData : MonoBehaviour
	{
		public int heartNum;
	}
}
