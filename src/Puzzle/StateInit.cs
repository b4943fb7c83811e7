/*
 * Polls each frame until the game data is ready, then calls InitGame. It switches to the "Start"
 * state once the manager reports that it is initialized.
 */
using UnityEngine;

namespace Puzzle
{
    public class StateInit : StateBase
    {
        public StateInit(string name, PuzzleGameManager gameManager)
            : base(name, gameManager)
        {
        }

        public override void Start()
        {
        }

        public override void Update()
        {
            // This is checked first, so InitGame is not called again once initialization is done.
            if (gameManager.IsInitialized)
            {
                gameManager.ChangeState("Start");
            }
            else if (GameDataFactory.Instance.IsFinshPrepareGameData)
            {
                gameManager.InitGame();
            }
        }

    }
}
