/*
 * Entry state that does nothing except hand over to the Start state on its first update.
 */
using UnityEngine;
namespace StrokeCat
{
	public class StateInit : StateBase
	{

		public StateInit(string name, StrokeCatGameManager gameManager) : base(name, gameManager)
		{

		}

		public override void Start()
		{
		}
		public override void Update()
		{
			gameManager.ChangeState(StrokeCatGameManager.stateStart);
		}
	}
}
