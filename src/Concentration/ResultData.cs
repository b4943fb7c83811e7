/*
 * Holds the result of a cleared round, filled by StateClear and kept into the result scene.
 */
using UnityEngine;

namespace Concentration
{
	public class ResultData : ResultDataBase
	{
		public int missedCount;
		public float time = 0.0f;
		public MiniGameManagerBase.EDifficulty difficulty;
	};
}
