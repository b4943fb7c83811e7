/*
 * Prepares a round: the timer is reset and held. A fresh start also resets the hearts and the
 * cats, while a continue keeps the hearts already earned. After fading, it calls StartCount
 * whenever no countdown logo is showing.
 */
using UnityEngine;

namespace StrokeCat
{
	public class StateStart : StateBase
	{
		public StateStart(string name, StrokeCatGameManager gameManager) : base(name, gameManager)
		{
		}
		public override void Start()
		{
			gameManager.timer.ResetTime();
			gameManager.timer.StopTimeCount();

			//get初期値をセット
			//コンテニューしたばあいは獲得カウントは初期化しない
			if (gameManager.isContinue)
			{
				return;
			}

			gameManager.ResetHeartCount();
			foreach (Neko neko in gameManager.nekos)
			{
				neko.Init();
			}
		}

		public override void Update()
		{
			if (FadeManager.Instance.IsFadeing)
			{
				return;
			}
			if (!gameManager.IsStartCountLogoAppear())
			{
				gameManager.StartCount();
			}

		}
	}
}
