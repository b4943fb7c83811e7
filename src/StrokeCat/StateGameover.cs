/*
 * Handles a lost round: it stops the timer, shows the game-over logo and blocks input. When input
 * is allowed again, a tap removes the logo, fades to the title scene and destroys the carried-in
 * level data.
 */
using UnityEngine;
namespace StrokeCat
{
	public class StateGameover : StateBase
	{
		public StateGameover(string name, StrokeCatGameManager gameManager) : base(name, gameManager)
		{
		}

		public override void Start()
		{
			gameManager.timer.StopTimeCount();
			gameManager.CreateGameoverLogo();
			gameManager.SetCanAcceptInput(false);
		}

		public override void Update()
		{
			if (FadeManager.Instance.IsFadeing)
			{
				return;
			}
			if (!gameManager.CanAcceptInput())
			{
				return;
			}
			if (Input.GetButtonDown("Fire1") || Input.touchCount > 0)
			{
				//どのタッチしたらタイトルへ
				gameManager.DestroyGameoverLogo(0f);
				FadeManager.Instance.LoadLevel("NekoNadeTilte", 0.6f);
				gameManager.DestroyLevelData();
			}
		}
	}
}
