/*
 * Does nothing on entry and passes to the Start state on its first Update.
 */
using UnityEngine;

namespace Concentration
{
	public class StateInit : StateBase
	{
		public StateInit(string name, ConcentrationGameManager gameManager) : base(name, gameManager)
		{
		}

		public override void Start()
		{
		}

		public override void Update()
		{
			gameManager.ChangeState(ConcentrationGameManager.stateStart);
		}
	}
}
