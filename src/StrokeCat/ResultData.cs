/*
 * Carries a finished run's heart count, clear target and difficulty into the result scene for its
 * labels.
 */
using UnityEngine;

namespace StrokeCat
{
	public class ResultData : ResultDataBase
	{
		public int clearNum;
		public int heartNum;
		public MiniGameManagerBase.EDifficulty difficulty;
	}
}
