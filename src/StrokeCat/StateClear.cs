/*
 * Handles a won round: on entry it shows the clear logo, blocks input and stops the timer. Once
 * fading is over and input is allowed again, a tap records the run and loads the result scene.
 */
using UnityEngine;
namespace StrokeCat
{
	public class StateClear : StateBase
	{
		public StateClear(string name, StrokeCatGameManager gameManager) : base(name, gameManager)
		{
		}
		public override void Start()
		{
			gameManager.CreateClearLogo();
			gameManager.SetCanAcceptInput(false);
			gameManager.timer.StopTimeCount();
		}
		public override void Update()
		{
			if (FadeManager.Instance.IsFadeing)
			{
				return;
			}
			if (gameManager.CanAcceptInput())
			{
				if (Input.GetButtonDown("Fire1") || Input.touchCount > 0)
				{
					//タッチしたらリザルトシーンへ
					ResultData data = GameObject.FindObjectOfType<ResultData>();
					data.heartNum = gameManager.GetHeartCount();
					data.clearNum = gameManager.GetClearCount();
					data.difficulty = gameManager.GetLevelData().difficulty;
					RankingManager.GetInstance().UpdateRanking(data , gameManager.isContinue);

					//リザルトで使用するデータはDontDestroyOnLoad
					Object.DontDestroyOnLoad(data.gameObject);
					ResultSceneController.SetDoPlayAnima(true);
					FadeManager.Instance.LoadLevel("StrokeCatGameResult", 0.6f);
				}
			}
		}
	}
}
