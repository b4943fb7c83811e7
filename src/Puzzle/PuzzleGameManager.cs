/*
 * Runs one sliding-puzzle game. Start reads the LevelData found in the scene, sets the timer goal
 * and grid size, and enters the Init state. InitGame then takes the panel and tile lists prepared
 * by GameDataFactory, places each panel on its matching tile in solved order and registers the
 * remaining states. Grid lookups use row as the horizontal index and column as the vertical one,
 * with tile index row + column * divideNum. The empty cell starts as the bottom-right tile, and
 * the pooled objects are released when this manager is destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using StrokeCat;

namespace Puzzle
{

    public class PuzzleGameManager : MiniGameManagerBase
    {
        #region 定数
        //ステートマシーン用ステートの名前
        public const string stateInit = "Init";
        public const string stateStart = "Start";
        public const string stateMain = "Main";
        public const string stateClear = "Clear";
        public const string stateGameover = "Gameover";
        public const string statePause = "Pause";
        #endregion

        public List<Panel> panelList { get; private set; }
        public List<Tile> tileList { get; private set; }

        //画像を分割する数
        public int divideNum { get; private set; }

        //パネルの数
        public int panelNum { get; private set; }
        //一つのパネルのサイズ
        private Vector2 panelSize;

        //難易度情報
        private LevelData data;

        //全ピース置いた後の最後の画像
        private bool isAppeaLastPanel;

        private Sprite sprite;


        public int shuffleCount = 30;  //パネルをランダムに動かす回数


        private bool isInitialized;
        public bool IsInitialized { get { return isInitialized; } }


        public Vector2 picturePosition;  //画像を置く位置

        public float checkCompletePictureTime;  //何秒ごとにパズル完成判定をするか
        public float increaseNumWhenContinue;   //コンティニューしたら制限時間を何秒増やすか

        // Use this for initialization
        public void Start()
        {
            timer = FindObjectOfType<Timer>();

            LoadLevelData();

            // One cell is left empty, so a 3 by 3 grid uses 8 panels. LoadLevelData must run first
            // because it sets divideNum.
            panelNum = (divideNum * divideNum) - 1;

            stateManager.RegisterMiniGameState(stateInit, new StateInit(stateInit, this));
            stateManager.ChangeState(stateInit);

        }


        //初期化
        public void InitGame()
        {
            // These are the pools' own list objects, so releasing the pools empties them here too.
            panelList = GameDataFactory.Instance.GetPanel();
            tileList = GameDataFactory.Instance.GetTile();
            
            InitPanelAndTile();

            // All panels get the same picture and grid size, so the first one gives the cell size
            // used by GetTilePosition. This needs at least one panel.
            panelSize = panelList[0].GetSize();
            isInitialized = true;

            stateManager.RegisterMiniGameState(stateStart, new StateStart(stateStart, this));
            stateManager.RegisterMiniGameState(stateMain, new StateMain(stateMain, this));
            stateManager.RegisterMiniGameState(stateClear, new StateClear(stateClear, this));
            stateManager.RegisterMiniGameState(stateGameover, new StateGameover(stateGameover, this));
            stateManager.RegisterMiniGameState(statePause, new StatePause(statePause, this));
        }


        //指定した行（縦方向）、列（横方向）にあるタイルを取得する
        public Tile GetTile(int row, int culomn)
        {
            //指定した場所に画像が配置されてないならnullを返す
            if (row < 0 || culomn < 0 || row >= divideNum || culomn >= divideNum)
            {
                return null;
            }

            // For example, with divideNum 3, row 2 and column 1 give index 5.
            int tileId = row + culomn * divideNum;

            return tileList[tileId];
        }


        //引数のIDのタイルを返す
        public Tile GetTile(int id)
        {
            // Only an index past the last tile is rejected here.
            if (id >= divideNum * divideNum)
            {
                return null;
            }

            return tileList[id];
        }

        //完成判定
        public bool IsCompletePicture()
        {
            // Panel i starts on tile i, so the picture is complete when each panel is back on the
            // tile with its own index. The bottom-right tile is not checked.
            for (int i = 0; i < panelNum; i++)
            {
                //画像が元の位置にあるか
                if (panelList[i].GetNowTile() != tileList[i])
                {
                    return false;
                }
            }
            return true;
        }

        #region Utility


        /// <summary>
        /// 指定した行（縦方向）、列（横方向）にあるタイルのVector2の位置を返す
        /// </summary>
        /// <param name="row">タイルのある画像で左から何番目にあるか</param>
        /// <param name="culomn">タイルのある画像で上から何番目にあるか</param>
        /// <returns></returns>
        public Vector2 GetTilePosition(int row, int culomn)
        {
            Vector2 pos = new Vector2(0.0f, 0.0f);

            // A row or column past the grid yields the zero vector instead of a position.
            if (row >= divideNum || culomn >= divideNum)
            {
                return pos;
            }

            // Example: picturePosition (-2, 2) with panel size (1, 1) puts row 1, column 2 at (-1,
            // 0).
            pos.x = picturePosition.x + (panelSize.x * row);
            pos.y = picturePosition.y - (panelSize.y * culomn);

            return pos;
        }

        /// <summary>
        /// 指定した行（縦方向）、列（横方向）に現在あるパネルを探して返す。
        /// 指定した場所にパネルがない場合nullを返す
        /// </summary>
        /// <param name="row">タイルのある画像で左から何番目にあるか</param>
        /// <param name="culomn">タイルのある画像で上から何番目にあるか</param>
        /// <returns></returns>
        public Panel GetPanel(int row, int culomn)
        {
            // Linear scan over the panels' current cells, so the empty cell gives null.
            foreach (Panel panel in panelList)
            {
                int nowRow, nowCulomn;
                panel.GetNowRowCulomn(out nowRow, out nowCulomn);

                if (row == nowRow && culomn == nowCulomn)
                {
                    return panel;
                }
            }

            return null;
        }
        #endregion

        #region 初期化


        //パネルとタイルの初期化
        private void InitPanelAndTile()
        {
            // InitTile reads panel positions, so the panels must be placed first.
            InitPanel();
            InitTile();
            
           
        }

        private void InitPanel()
        {
            //パネルの初期化
            for (int i = 0; i < panelNum; i++)
            {
                panelList[i].gameObject.SetActive(true);

                panelList[i].SetGameManager(this);

                //パネルの初期位置にいるタイルをセット
                panelList[i].SetTile(tileList[i]);


                //パネルの初期位置を保存
                panelList[i].InitPosition(picturePosition);

            }
        }

        private void InitTile()
        {
            //タイルの初期化(パネルより1つ多い数がある)
            for (int i = 0; i < panelNum + 1; i++)
            {
                tileList[i].gameObject.SetActive(true);

                tileList[i].SetRowAndCulom(divideNum);

                //最後の1個は位置調整用
                if (i == panelNum)
                {
                    // The last panel sits in the bottom row, one cell from the right. One panel
                    // width to its right is the bottom-right cell, and this tile gets no panel,
                    // which makes it the empty cell.
                    tileList[i].transform.position = panelList[i - 1].transform.position;
                    tileList[i].transform.position += new Vector3(panelList[i - 1].GetSize().x, 0, 0);
                }
                //それ以外は同じ番号のパネルの位置にタイルを置く
                else 
                {
                    // Every other tile copies the position of the panel with the same index and
                    // records that panel as its occupant.
                    tileList[i].SetPanel(panelList[i]);
                    tileList[i].transform.position = panelList[i].transform.position;
                }
            }
        }

        #endregion


        //LevelDataから情報を読み込む
        public override void LoadLevelData()
        {       
            //レベルデータを取ってくる
            data = FindObjectOfType<LevelData>();

            //レベルデータが見つからない時用の制限時間
            timer.SetGoalTime(1000);

            // Without LevelData the goal time of 1000 stays, and the sprite and grid size are left
            // unset.
            if (data == null)
            {
                return;
            }

            sprite = data.sprite;
            
            divideNum = data.divideNum;

            Debug.Log("DivideNum is "+divideNum);
            
            timer.SetGoalTime(data.timeLimit);

            //3分割の時は画像の位置を右にずらす
            if (divideNum == 3)
            {
                // Shifts the picture right by a quarter unit, only for a 3 by 3 grid.
                picturePosition += new Vector2(0.25f,0);
            }

        }

        //レベルデータを破棄
        public void DestroyLevelData()
        {
            Destroy(data.gameObject);
        }

        //使ってるパネルの数を取得
        public int GetPanelNum()
        {
            return panelNum;
        }

        //タイマーを取得
        public Timer GetTimer()
        {
            return timer;
        }

        public override void Continue()
        {
            base.Continue();

            // Example: a goal of 60 with increaseNumWhenContinue 30 becomes 90. The elapsed time
            // is reset before play restarts in the Start state.
            timer.SetGoalTime(timer.goalTime + increaseNumWhenContinue);
            timer.ResetTime();
            stateManager.ChangeState(stateStart);
        }

        public LevelData GetLevelData()
        {
            return data;
        }


        //最後のパネルを現在パネルを置いてないタイルに薄い状態で出す
        private IEnumerator FadeinLastPanel(System.Action callback)
        {
            // Set as the coroutine begins, so IsAppearLastPanel reports true as soon as
            // AppearLastPanel returns.
            isAppeaLastPanel = true;

            GameObject lastPanel = new GameObject();
            lastPanel.name = "LastPanel";
            lastPanel.transform.position = tileList[(divideNum * divideNum) - 1].transform.position;

            lastPanel.AddComponent<SpriteRenderer>();
            SpriteRenderer lastPanelRenderer = lastPanel.GetComponent<SpriteRenderer>();
            // Cuts the picture's bottom-right cell, places it on the bottom-right tile and starts
            // it fully transparent.
            lastPanelRenderer.sprite = Utility.DivideTexture(sprite.texture, divideNum, divideNum - 1, divideNum - 1, new Vector2(0.5f, 0.5f));
            lastPanelRenderer.sortingLayerName = "Neko";
            lastPanelRenderer.color = new Color(1, 1, 1, 0);

            float time = 0;

            float alpha =0;
            float timeOfAppearLastPanel = 2.0f;
            
            // Timeline: nothing for the first 0.5 seconds, then alpha rises linearly until 2.5
            // seconds, then a 0.5-second hold before the callback. At 1.5 seconds alpha is (1.5 -
            // 0.5) / 2 = 0.5.
            while (time <= timeOfAppearLastPanel + 1.0f)
            {
                if (time >= 0.5f && time <= timeOfAppearLastPanel + 0.5f)
                {
                    alpha = Mathf.Lerp(0, 1, (time - 0.5f) / timeOfAppearLastPanel);
                    lastPanelRenderer.color = new Color(1, 1, 1, alpha);
                }
                time += Time.deltaTime;

                yield return null;
            }
            
            callback();
        }


        public void AppearLastPanel(System.Action callback)
        {
            StartCoroutine(FadeinLastPanel(callback));
        }

        public bool IsAppearLastPanel()
        {
            return isAppeaLastPanel;
        }

        public Sprite GetUseSprite()
        {
            return sprite;
        }

        void OnDestroy()
        {
            // Hides the pooled panels and tiles and empties their lists when this manager goes
            // away.
            GameDataFactory.Instance.ReleaseGameData();
        }
    }
}
