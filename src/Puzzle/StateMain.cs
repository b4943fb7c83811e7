/*
 * Play state. Each frame it handles a touch on a panel and relinks tiles and panels once nothing
 * is moving. It then switches to "Clear" when the picture is complete or to "Gameover" when the
 * timer runs out. Completion is checked before time-over, so finishing on the last frame counts as
 * a clear.
 */
using UnityEngine;

namespace Puzzle
{
    public class StateMain : StateBase
    {
        public StateMain(string name, PuzzleGameManager gameManager)
            : base(name, gameManager)
        {
        }

        public override void Start()
        {
            //一時停止解除は最初のスタートはしない
            if (gameManager.prevStateName == "Pause")
            {
                return;
            }

            Debug.Log("PuzzleGameStart");
            gameManager.timer.StartTimeCount();

            gameManager.DestroyStartCountLogo();
        }

        public override void Update()
        {
            MovePanel();

            CheckPanel();

            bool isFinish = gameManager.IsCompletePicture();
            if (isFinish)
            {
                //クリアーステート
                gameManager.ChangeState("Clear");
            }
            else if (gameManager.timer.isTimeOver)
            {
                //ゲームオーバーステート
                gameManager.ChangeState("Gameover");
            }
        }

        void CheckPanel()
        {
            //タイルとパネルの整合性を保つ
            foreach (Panel panel in gameManager.panelList)
            {
                if (panel.IsMoving())
                {
                    return;	// パネルが移動中は順番が入れ替わるので処理しない
                }
            }

            // For each tile, the link is cleared and then set to the panel whose current row and
            // column match, so a tile whose panel moved away ends empty. Only the first tileNum -
            // 1 panels are scanned: on a 3×3 board, 8 panels for 9 tiles.
            int tileNum = gameManager.divideNum * gameManager.divideNum;
            for (int i = 0; i < tileNum; i++)
            {
                Tile tile = gameManager.GetTile(i);
                tile.SetPanel(null);	// (2014.5.17) しなくてもいいかな？と思ったがバグが出た
                int row, culomn;
                tile.GetTileRowCulomn(out row, out culomn);

                for (int j = 0; j < tileNum - 1; j++)
                {
                    //タイルとパネルの整合性を調べます
                    int nowRow, nowCulomn;
                    gameManager.panelList[j].GetNowRowCulomn(out nowRow, out nowCulomn);
                    if (row == nowRow && culomn == nowCulomn)
                    {
                        tile.SetPanel(gameManager.panelList[j]);
                        gameManager.panelList[j].SetTile(tile);
                    }
                }
            }

        }




        //クリック（タップを取り扱う処理）
        void MovePanel()
        {

            //移動中は触らない
            foreach (Panel panel in gameManager.panelList)
            {
                if (panel.IsMoving())
                {
                    return;
                }
            }


            //スマホ
            if (Input.touchCount > 0)
            {
                // Only the first touch counts, and only in its Began phase, so holding a finger
                // down does not repeat the move. The screen point is converted to world space and
                // hit-tested against 2D colliders.
                Touch t = Input.GetTouch(0);

                //ビギンフェイズ
                if (t.phase != TouchPhase.Began)
                {
                    return;
                }

                //メインカメラの場所（青線）目線から考えるワールド
                Vector2 point = Camera.main.ScreenToWorldPoint(t.position);
                Collider2D hit = Physics2D.OverlapPoint(point);

                if (hit == null)
                {
                    return;
                }

                if (hit.tag == "Panel")
                {
                    //タッチされたオブジェクトのパネルコンポーネントを取り仕切ってる
                    hit.GetComponent<Panel>().Touch();

                    //タッチされたオブジェクトの名前
                    Debug.Log(hit.name + "IsTouched");
                }
            }
        }
    }
}
