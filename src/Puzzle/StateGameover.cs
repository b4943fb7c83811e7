/*
 * Game-over state. On entry it stops the timer, shows the game-over logo and blocks input. After
 * input is accepted again, a Fire1 press returns to the title scene.
 */
using UnityEngine;

namespace Puzzle
{
    public class StateGameover : StateBase
    {
        public StateGameover(string name, PuzzleGameManager gameManager)
            : base(name, gameManager)
        {
        }
        public override void Start()
        {
            //時間をとめる
            gameManager.timer.StopTimeCount();
            //ゲームオーバー演出を出す
            gameManager.CreateGameoverLogo();
            //パネルを動かせないようにする
            gameManager.SetCanAcceptInput(false);
        }

        public override void Update()
        {
            Debug.Log("ゲームオーバーだよばーか");

            if (!gameManager.CanAcceptInput())
            {
                return;
            }

            if (Input.GetButtonDown("Fire1"))
            {
                // The scene load starts before the logo and level data are destroyed, and the logo
                // is removed with no delay.
                FadeManager.Instance.LoadLevel("PuzzuleTitle",0.6f);
                gameManager.DestroyGameoverLogo(0f);
                gameManager.DestroyLevelData();
            }
        }
    }
}
