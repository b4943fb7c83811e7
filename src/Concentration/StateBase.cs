/*
 * Base class for the game's states, giving each one its name and a shared reference to the game
 * manager.
 */
using UnityEngine;

namespace Concentration
{
	public abstract class StateBase : MiniGameStateBase
	{
		protected ConcentrationGameManager gameManager;

		public StateBase(string name, ConcentrationGameManager gameManager) : base(name)
		{
			this.gameManager = gameManager;
		}
	}
}
