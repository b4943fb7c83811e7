/*
 * Keeps a single, persistent holder of the panel and tile pools found among its children.
 * PrepareGameData starts both pools' preparation for a divideNum by divideNum grid, and the two
 * progress properties combine the pools' flags. The first instance to run Start stays across scene
 * loads, and later copies destroy themselves. Instance is null until that Start has run.
 */
using UnityEngine;
using System.Collections.Generic;


namespace Puzzle
{
    public class GameDataFactory : MonoBehaviour
    {
        private static GameDataFactory instance;
        public static GameDataFactory Instance
        {
            get { return instance; }
        }

        private PanelPool panelPool;
        private TilePool tilePool;

        private bool isFinshPrepareGameData;

        public bool IsFinshPrepareGameData
        {
            // Both pools must be finished. The tile pool prepares one more item than the panel
            // pool, one per frame, so it finishes one frame later.
            get { return panelPool.IsFinshPreparePanel && tilePool.IsFinishPreparePanel; }
        } 

        public bool IsPrepareGameDataNow
        {
            get { return panelPool.IsPreparePanelNow || tilePool.IsPreparePanelNow; }
        }

        // Use this for initialization
        void Start()
        {
            if (instance == null)
            {
                instance = this;
                DontDestroyOnLoad(gameObject);

                panelPool = GetComponentInChildren<PanelPool>();
                tilePool = GetComponentInChildren<TilePool>();

            }
            else
            {
                Destroy(gameObject);
            }
        }


        public void PrepareGameData(Sprite sprite,int divideNum)
        {
            panelPool.PreparePanel(sprite, divideNum);
            tilePool.PreparaTile(divideNum * divideNum);
        }

        public List<Panel> GetPanel()
        {
            return panelPool.GetPanel();
        }


        public List<Tile> GetTile()
        {
            return tilePool.GetTile();
        }

        public void ReleaseGameData()
        {
            panelPool.ReleasePanel();
            tilePool.ReleaseTile();
        }
    }
}
