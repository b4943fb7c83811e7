/*
 * Prepares a round. ResetGame puts each panel back on its own tile. After the fade and a delay,
 * Update swaps one random pair of adjacent panels per frame until the shuffle count is passed.
 * When all movement has settled, ParityCheck counts inversions, swaps one more pair if the count
 * is odd, and the countdown starts. For a continued game the shuffle is skipped. Swaps exchange
 * two panels directly rather than sliding one into the gap, which is why the parity step follows.
 */
using UnityEngine;
using System;

namespace Puzzle
{
    public class StateStart : StateBase
    {
        float elapsedTime;
        int shuffleCount;
        bool didParityCheck;//シャッフル分の偶奇チェックが行われたかどうか

        /// <summary>
        /// Direction table shared by all instances and built once. Each row holds a row offset and
        /// a column offset.
        /// </summary>
        static int[,] offset;

        public StateStart(string name, PuzzleGameManager gameManager)
            : base(name, gameManager)
        {
            if (offset == null)
            {
                offset = new int[,]{
                {+1,  0},	// 右
				{-1,  0},	// 左
				{ 0, +1},	// 上
				{ 0, -1},	// 下
			};
            }
        }

        public override void Start()
        {
            ResetGame();
        }

        public override void Update()
        {
            if (FadeManager.Instance.IsFadeing)
            {
                return;
            }

            if (gameManager.isContinue)
            {
                return;
            }

            // elapsedTime is not reset after the delay has passed, so from then on a swap is tried
            // every frame.
            elapsedTime += Time.deltaTime;
            //一瞬でシャッフルし終わらないようにタイマー
            if (elapsedTime < gameManager.checkCompletePictureTime)
            {
                return;
            }

            // The comparison is <=, so starting shuffleCount at 0 makes gameManager.shuffleCount +
            // 1 swaps: a setting of 10 gives 11.
            if (shuffleCount <= gameManager.shuffleCount)
            {
                ShufflePanel();
            }
            else
            {
                bool anotherThing = true;
                foreach (Panel panel in gameManager.panelList)
                {
                    if (panel.IsMoving())
                    {
                        anotherThing = false;
                    }
                }

                if (anotherThing && !didParityCheck)
                {
                    ParityCheck();//偶奇性チェック                  
                    Debug.Log("CountStart");
                    gameManager.StartCount();
                }
            }

        }

        //パネルをシャッフルする

        void ShufflePanel()
        {
            int panelIndex = 0;
            int dir = 0;
            Panel otherPanel = null;
            bool hasOtherPanel = false;

            // Makes up to panelNum tries to find a random panel and direction whose neighbour is
            // on the board, holds another panel, and where neither panel is moving. If every try
            // fails, no swap is counted and the next frame tries again.
            for (int i = 0; i < gameManager.panelNum; i++)
            {
                panelIndex = UnityEngine.Random.Range(0, gameManager.panelNum);

                int row, culomn;
                gameManager.panelList[panelIndex].GetNowRowCulomn(out row, out culomn);

                dir = UnityEngine.Random.Range(0, offset.GetLength(0));
                int nextRow = row + offset[dir, 0];
                int nextCulomn = culomn + offset[dir, 1];

                //範囲外
                if (nextRow < 0 || nextRow >= gameManager.divideNum ||
                    nextCulomn < 0 || nextCulomn >= gameManager.divideNum)
                {
                    continue;
                }

                otherPanel = gameManager.GetPanel(nextRow, nextCulomn);
                if (otherPanel == null ||
                    otherPanel == gameManager.panelList[panelIndex])
                {
                    continue;
                }

                if (!gameManager.panelList[panelIndex].IsMoving() && !otherPanel.IsMoving())
                {
                    hasOtherPanel = true;
                    break;
                }
            }

            if (!hasOtherPanel)
            {
                return;
            }

            SwapPanel(gameManager.panelList[panelIndex], otherPanel);

            shuffleCount++;
            if (shuffleCount > gameManager.shuffleCount)
            {
                Debug.Log("ShuffleFinish");
            }
        }

        void SwapPanel(Panel panelA, Panel panelB)
        {
            if (panelA == panelB)
            {
                return;
            }

            // Both positions are read before either Move call, because each panel moves by the
            // difference to the other's cell. With A at (0,0) and B at (1,0), A moves by (+1,0) to
            // tile (1,0) and B moves by (-1,0).
            int rowA, culomnA;
            panelA.GetNowRowCulomn(out rowA, out culomnA);

            int rowB, culomnB;
            panelB.GetNowRowCulomn(out rowB, out culomnB);

            Vector2 tilePos = gameManager.GetTilePosition(rowB, culomnB);
            panelA.Move(rowB - rowA, culomnB - culomnA, tilePos);

            tilePos = gameManager.GetTilePosition(rowA, culomnA);
            panelB.Move(rowA - rowB, culomnA - culomnB, tilePos);
        }

        void CheckPanel()
        {
            int tileNum = gameManager.divideNum * gameManager.divideNum;
            for (int i = 0; i < tileNum; i++)
            {
                // The row comes from the remainder and the column from the quotient: on a 3×3
                // board, index 5 is row 2, column 1.
                int row = i % gameManager.divideNum;
                int culomn = i / gameManager.divideNum;

                Tile tile = gameManager.GetTile(row, culomn);
                tile.SetPanel(null);	// (2014.5.17) しなくてもいいかな？と思ったがバグが出た
            }

            // All tiles are cleared first, then each panel is placed on the tile at its current
            // position; a position with no tile is skipped.
            foreach (Panel panel in gameManager.panelList)
            {
                int nowRow, nowCulomn;
                panel.GetNowRowCulomn(out nowRow, out nowCulomn);
                Tile nowTile = gameManager.GetTile(nowRow, nowCulomn);
                if (nowTile != null)
                {
                    nowTile.SetPanel(panel);
                }
            }
        }

        void ParityCheck()
        {
            if (didParityCheck)
            {
                return;
            }

            // Relinks the tiles first, so each tile reports the panel now on it after the shuffle.
            CheckPanel();

            //偶奇性を調べてる
            int parity = 0;
            // Counts inversions over the first panelNum cells in CheckPanel's index order: each
            // pair where the earlier cell's panel ID is larger adds one. IDs 1, 0, 2 give one
            // inversion, an odd count. A pair that includes an empty cell is only logged.
            for (int i = 0; i < gameManager.panelNum; i++)
            {
                int tileRow = i % gameManager.divideNum;
                int tileCulomn = i / gameManager.divideNum;
                Tile iTile = gameManager.GetTile(tileRow, tileCulomn);


                for (int j = i + 1; j < gameManager.panelNum; j++)
                {
                    int anotherTileRow = j % gameManager.divideNum;
                    int anotherTileCulomn = j / gameManager.divideNum;
                    Tile anotherTile = gameManager.GetTile(anotherTileRow, anotherTileCulomn);

                    if (iTile.GetOnPanel() == null || anotherTile.GetOnPanel() == null)
                    {
                        Debug.Log("パネルがないよ");
                    }
                    else if (iTile.GetOnPanel().GetID() > anotherTile.GetOnPanel().GetID())
                    {
                        parity++;
                    }
                }
            }

            //奇数だったら・・
            if (parity % 2 > 0)
            {
                // Swapping the panels on tiles (0,0) and (1,0), which sit next to each other in
                // that order, changes the inversion count by an odd amount, so an odd total
                // becomes even.
                Panel panelA = gameManager.GetTile(0, 0).GetOnPanel();
                Panel panelB = gameManager.GetTile(1, 0).GetOnPanel();

                SwapPanel(panelA, panelB);
            }

            didParityCheck = true;
            Debug.Log("ParityCheckOK");
        }

        void ResetGame()
        {
            // The timer is reset and stopped for new and continued games alike. A continued game
            // starts the countdown right away and keeps its current panel layout.
            gameManager.timer.ResetTime();
            gameManager.timer.StopTimeCount();

            if (gameManager.isContinue)
            {
                Debug.Log("CountStart");
                gameManager.StartCount();
                return;
            }

            // The seed comes from the clock ticks cast to int, so the shuffle depends on the time
            // of the reset.
            UnityEngine.Random.seed = (int)DateTime.Now.Ticks;
            elapsedTime = 0f;
            shuffleCount = 0;
            didParityCheck = false;

            //タイルのチェック
            int tileNum = gameManager.divideNum * gameManager.divideNum;
            // Tile i gets panel i, linked both ways after Init, for each i below panelNum. Tiles
            // from panelNum upward stay empty.
            for (int i = 0; i < tileNum; i++)
            {
                Tile onTile = gameManager.GetTile(i);
                onTile.SetPanel(null);	

                //移動させる
                if (i < gameManager.panelNum)
                {
                    gameManager.panelList[i].Init();
                    gameManager.panelList[i].SetTile(onTile);
                    onTile.SetPanel(gameManager.panelList[i]);
                }
            }
        }
    }
}
