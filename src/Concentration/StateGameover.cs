/*
 * Ends a lost round: Start stops the timer, shows the game-over logo and blocks input. Once input
 * is allowed and no fade is running, a tap removes the logo, fades to the title scene and destroys
 * the LevelData object.
 */
using UnityEngine;

namespace Concentration
{
	public class StateGameover : StateBase 
	{
		public StateGameover(string name, ConcentrationGameManager gameManager) : base(name, gameManager)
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

			Debug.Log("げーむおーばー");
			if (FadeManager.Instance.IsFadeing)
				return;
			if (!gameManager.CanAcceptInput())
				return;

			if (Input.GetButtonDown("Fire1") || Input.touchCount > 0)
			{
				gameManager.DestroyGameoverLogo(0f);
				FadeManager.Instance.LoadLevel("PictureMatchTitle", 0.6f);
				gameManager.DestroyLevelData();
			}
		}
	}
}
