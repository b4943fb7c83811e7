/*
 * Pools the grid tiles kept as children of this object. Awake collects and hides them. PreparaTile
 * hands out the first count of them with IDs 0 to count minus 1, one per frame, through a
 * coroutine. The progress flags let GameDataFactory tell whether preparation is running or done.
 * ReleaseTile hides the handed-out tiles and empties the list before a new preparation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Puzzle
{
    //タイルをあらかじめ生成しておく
    public class TilePool : MonoBehaviour
    {
        //最大数分調べておく
        private Tile[] tiles;

        private List<Tile> useTileList;
        private bool isFinishPreparePanel;
        private bool isPreparePanelNow;

        public bool IsFinishPreparePanel
        {
            get { return isFinishPreparePanel; }
        }

        public bool IsPreparePanelNow
        {
            get { return isPreparePanelNow; }
        }

        // Use this for initialization
        void Awake()
        {
            useTileList = new List<Tile>();

            tiles = GetComponentsInChildren<Tile>();
            foreach (Tile tile in tiles)
            {
                tile.gameObject.SetActive(false);
            }

        }

        public void PreparaTile(int count)
        {
            // A request during an ongoing preparation is ignored.
            if (isPreparePanelNow)
            {
                return;
            }

            if (useTileList.Count > 0)
            {
                ReleaseTile();
            }

            StartCoroutine(CreateTile(count));
        }

        private IEnumerator CreateTile(int count)
        {
            isPreparePanelNow = true;
            isFinishPreparePanel = false;
            // Needs at least count child tiles. Each tile is left inactive here, and the game
            // manager activates it later.
            for (int i = 0; i < count; i++)
            {
                tiles[i].gameObject.SetActive(true);

                //タイルの初期位置のIDを保存
                tiles[i].SetID(i);

                useTileList.Add(tiles[i]);
                tiles[i].gameObject.SetActive(false);
                // Yielding after each tile spreads the work over frames, so 16 tiles take 16
                // frames.
                yield return null;
            }
            isFinishPreparePanel = true;
            isPreparePanelNow = false;
        }

        public void ReleaseTile()
        {
            foreach (Tile tile in useTileList)
            {
                tile.gameObject.SetActive(false);
            }
            useTileList.Clear();
        }

        public List<Tile> GetTile()
        {
            return useTileList;
        }
    }
}
