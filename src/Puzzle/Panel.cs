/*
 * One sliding piece of the puzzle. It shows one cell of the divided picture, keeps its solved cell
 * as an ID and tracks the cell it occupies now. Touch searches four directions for a run of panels
 * ending at an empty tile and starts each panel in that run moving one cell; Update then
 * interpolates the move. SetID must come before SetDivideSprite and Init, because both derive the
 * starting cell from the ID.
 */
using UnityEngine;
using System.Collections.Generic;
using StrokeCat;

namespace Puzzle
{
    public class Panel : MonoBehaviour
    {
        private PuzzleGameManager gameManager;

        //画像
        private BoxCollider2D box;
        private SpriteRenderer renderSprite;

        private Transform cachedTransform;

        //初期位置のID
        private int id;

        //移動関連
        private bool isMoving;
        private Vector2 startPosition;
        private Vector2 destPosition;
        private float moveAlpha;
        public float moveSpeed;

        public AudioClip seWhenMovePanel;

        //画像のサイズ
        private Vector2 panelSize;

        //現在いる位置
        private int nowRow;
        private int nowColumn;

        //次のマスへ進む際の方向
        private int dirX;
        private int dirY;

        //現在乗ってるタイル
        private Tile nowUnderTile;
        private int divideNum;

        /// <summary>
        /// Search directions shared by all panels. The first value is added to the row, which is
        /// the horizontal index, and the second to the column, which is the vertical index.
        /// </summary>
        private static int[,] searchOffset;

        private Vector2 offset;

        void Awake()
        {
            cachedTransform = transform;
            renderSprite = gameObject.GetComponent<SpriteRenderer>();
            box = gameObject.GetComponent<BoxCollider2D>();

            if (searchOffset == null)
            {
                searchOffset = new int[,]{{0, 1},{1, 0},{0, -1},{-1, 0},};
            }
        }

        // Update is called once per frame
        void Update()
        {
            Move();
        }

        public void SetID(int id)
        {
            this.id = id;
        }

        public int GetID()
        {
            return id;
        }

        public void SetDivideSprite(Sprite sprite, int divideNum)
        {
            // A 600-pixel-wide texture at 100 pixels per unit split 3 ways gives panels 2 units
            // wide.
            float pixelScale = 1.0f / sprite.pixelsPerUnit;

            Texture2D texture = sprite.texture;
            panelSize = new Vector2((float)texture.width / divideNum * pixelScale, (float)texture.height / divideNum * pixelScale);

            // With divideNum 3, ID 5 gives row 2 and column 1.
            nowRow = id % divideNum;
            nowColumn = id / divideNum;

            renderSprite.sprite = Utility.DivideTexture(sprite.texture, divideNum, nowRow, nowColumn, new Vector2(0.5f, 0.5f));
            renderSprite.sortingLayerName = "Neko";
            box.size = panelSize * 0.95f;

            this.divideNum = divideNum;
        }


        public void InitPosition(Vector3 offsetPos)
        {
            // Rows step right and columns step down from the given point. The point is kept so
            // that Init can reset the position.
            cachedTransform.position = new Vector3(offsetPos.x + (panelSize.x * nowRow), offsetPos.y - (panelSize.y * nowColumn), 1);
            offset = offsetPos;
        }

        public void SetGameManager(PuzzleGameManager gameManager)
        {
            this.gameManager = gameManager;
        }


        private void Move()
        {
            if (!isMoving)
            {
                return;
            }

            // With moveSpeed 0.5 a move takes 0.5 seconds, or 0.25 seconds while the state is
            // Start.
            if (gameManager.nowStateName == "Start")
            {
                moveAlpha = Mathf.Min(moveAlpha + ((1.0f / moveSpeed) * Time.deltaTime * 2.0f), 1);
            }
            else
            {
                moveAlpha = Mathf.Min(moveAlpha + ((1.0f / moveSpeed) * Time.deltaTime), 1);
            }
            

            Vector2 pos = Vector2.Lerp(startPosition, destPosition, moveAlpha);

            cachedTransform.position = pos;

            //目標位置に到達したら移動フラグ解除
            if (moveAlpha >= 1.0f)
            {
                isMoving = false;
                moveAlpha = 0;

                int row, culomn;
                // The new cell is the recorded under-tile's cell plus the direction, so the
                // under-tile must still be the starting one at this point.
                nowUnderTile.GetTileRowCulomn(out row, out culomn);

                nowRow = row + dirX;
                nowColumn = culomn + dirY;
                dirX = 0;
                dirY = 0;

                if (gameManager.nowStateName == "Start")
                {
                    // Only in the Start state does the panel switch its under-tile itself.
                    nowUnderTile = gameManager.GetTile(nowRow, nowColumn);
                }


            }
        }

        public void Move(int dirX, int dirY, Vector2 dest)
        {
            // A request made while the panel is moving is dropped, direction included.
            if (isMoving)
            {
                return;
            }


            this.startPosition = cachedTransform.position;
            this.destPosition = dest;

            this.dirX = dirX;
            this.dirY = dirY;

            isMoving = true;
        }

        //探索して空きスペースまでの全てのパネル(の座標)を次位置に更新する
        public void Touch()
        {
            if (isMoving)
            {
                return;
            }
            
            //縦と横に探索
            for (int i = 0; i < 4; i++)
            {
                List<Panel> moveList = new List<Panel>();
                moveList.Add(this);

                //一つ隣のマスから探索し、パネルが見つかれば次のマスを探索する...
                for (int j = 1; j < divideNum; j++)
                {
                    // Example with divideNum 3: touching the panel at (0,0), with a panel at (1,0)
                    // and (2,0) empty, direction (1,0) collects both panels and moves them once
                    // j=2 finds the empty tile.
                    int nextRow = nowRow + (searchOffset[i, 0] * j);
                    int nextColumn = nowColumn + (searchOffset[i, 1] * j);
                    Tile nextTile = gameManager.GetTile(nextRow, nextColumn);

                    //指定した方向にマスが存在（画像の範囲内）なら
                    if (nextTile != null)
                    {
                        //パネルが置かれてないマスが見つかったら、この方向のパネルを移動
                        if (nextTile.GetOnPanel() == null)
                        {
                            // Each panel targets its own cell shifted one step, so the whole run
                            // slides by one. No tile's panel reference changes here, and only the
                            // first direction that reaches an empty tile moves.
                            for (int k = 0; k < moveList.Count; k++)
                            {
                                moveList[k].Move(searchOffset[i, 0],searchOffset[i,1],
                                    gameManager.GetTilePosition(moveList[k].nowRow + searchOffset[i, 0], 
                                                                moveList[k].nowColumn + searchOffset[i, 1]));
                            }

                            AudioManager.GetInstance().Play(seWhenMovePanel,false);
                            return;
                        }
                        //パネルが見つかれば移動リストに追加
                        else
                        {
                            moveList.Add(nextTile.GetOnPanel());
                        }
                    }
                    //存在しないならすぐに切り上げ
                    else
                    {
                        break;
                    }

                }
            }
        }


        public void SetTile(Tile tile)
        {
            this.nowUnderTile = tile;
        }

        public Tile GetNowTile() { return nowUnderTile; }

        public void GetNowRowCulomn(out int row, out int culomn)
        {
            row = nowRow;
            culomn = nowColumn;
        }

        public Vector2 GetSize()
        {
            return panelSize;
        }

        public bool IsMoving()
        {
            return isMoving;
        }

        public void Init()
        {
            // Resets the panel to its solved cell and position using the offset saved by
            // InitPosition, and clears the under-tile.
            nowRow = id % divideNum;
            nowColumn = id / divideNum;
            dirX = 0;
            dirY = 0;
            cachedTransform.position = new Vector3(offset.x + (panelSize.x * nowRow), offset.y - (panelSize.y * nowColumn), 1);
            nowUnderTile = null;
            
        }
    }
}
