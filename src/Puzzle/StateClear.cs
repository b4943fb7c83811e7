/*
 * Clear state. On entry it reveals the last panel, blocks input and stops the timer. Once input is
 * accepted again and no fade is running, a click or any touch saves the result and moves to the
 * result scene.
 */
using UnityEngine;

namespace Puzzle
{
    public class StateClear : StateBase
    {

        public StateClear(string name, PuzzleGameManager gameManager)
            : base(name, gameManager)
        {
        }

        public override void Start()
        {
            //最後のパネルを開ける
            gameManager.AppearLastPanel(gameManager.CreateClearLogo);
            //パネルを動かせなくする（ボタンを押せなくする)
            gameManager.SetCanAcceptInput(false);
            //時間を止める
            gameManager.timer.StopTimeCount();
        }

        public override void Update()
        {
            Debug.Log("パズルゲームクリアおめでとう");

            if (FadeManager.Instance.IsFadeing)
            {
                return;
            }

            if (gameManager.CanAcceptInput())
            {
                if (Input.GetButtonDown("Fire1") ||
                    Input.touchCount > 0)
                {
                    //リザルトシーンで表示するデータを作る
                    ResultData result = Object.FindObjectOfType<ResultData>();
                    // The persistent ResultData is filled before UpdateRanking reads it. The
                    // object is kept across the load so the result scene's components can find it
                    // with FindObjectOfType.
                    result.time = gameManager.timer.time;
                    result.difficulty   = gameManager.GetLevelData().difficulty;
                    result.sprite = gameManager.GetUseSprite();

                    //最高記録の更新
                    RankingManager.GetInstance().UpdateRanking(result,gameManager.isContinue);

                    Object.DontDestroyOnLoad(result.gameObject);//これをリザルトで使う

                    ResultSceneController.SetDoPlayAnima(true);//アニメーションを再生する

                    FadeManager.Instance.LoadLevel("PuzzleGameResult", 0.6f);
                }
            }
        }
    }
}
