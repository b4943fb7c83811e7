/*
 * Ends a won round: Start records the misses, timer value and difficulty into the ResultData and
 * blocks input. Once input is accepted again, a tap made while no fade is running keeps the
 * ResultData across the scene change, submits it to the ranking and fades to the result scene.
 */
using UnityEngine;

namespace Concentration
{
	public class StateClear : StateBase
	{
		private Timer timer;
		private ResultData result;

		public StateClear(string name, ConcentrationGameManager gameManager) : base(name, gameManager)
		{
			timer = Object.FindObjectOfType<Timer>();
			result = Object.FindObjectOfType<ResultData>();
		}

		public override void Start()
		{
			gameManager.CreateClearLogo();
			result.missedCount = gameManager.GetMissedCount();
			result.time = timer.time;
			result.difficulty = gameManager.GetLevelData().difficulty;

			gameManager.SetCanAcceptInput(false);

			timer.StopTimeCount();
		}

		public override void Update()
		{
			if (!gameManager.CanAcceptInput())
				return;

			if (Input.GetButtonDown("Fire1") || Input.touchCount > 0)
			{
				if (FadeManager.Instance.IsFadeing)
					return;

				Object.DontDestroyOnLoad(result);

				RankingManager.GetInstance().UpdateRanking(result, gameManager.isContinue);

				ResultSceneController.SetDoPlayAnima(true);
				FadeManager.Instance.LoadLevel("ConcentrationGameResult", 0.6f);
			}
		}
	}
} 
