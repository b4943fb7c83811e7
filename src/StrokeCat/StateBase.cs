/*
 * Base for the mini-game's states; it gives each state the game manager it drives.
 */
using UnityEngine;

namespace StrokeCat
{
	public abstract class StateBase : MiniGameStateBase
	{
		protected StrokeCatGameManager gameManager;
		public StateBase(string name, StrokeCatGameManager gameManager) : base(name)
		{
			this.gameManager = gameManager;
		}
	}
}
