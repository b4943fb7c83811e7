/*
 * Base for the puzzle states, giving each one the PuzzleGameManager it drives along with its state
 * name.
 */
using UnityEngine;

namespace Puzzle
{
    public abstract class StateBase : MiniGameStateBase
    {
        protected PuzzleGameManager gameManager;

        public StateBase(string name, PuzzleGameManager gameManager) : base(name)
        {
            this.gameManager = gameManager;
        }
    }
}
