/*
 * Pools the puzzle panels kept as children of this object. Awake collects and hides them.
 * PreparePanel cuts the picture into a divideNum by divideNum grid and assigns the first divideNum
 * squared minus one panels, one per frame, in a coroutine. GetPanel hands out the list it fills,
 * and ReleasePanel hides those panels and clears that list. The two flags report whether
 * preparation is running or finished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Puzzle
{ 
    public class PanelPool : MonoBehaviour
    {
        //最大数分調べておく
        private Panel[] panels;

        private List<Panel> usePanelList;

        private bool isFinishPreparePanel;
        private bool isPreparePanelNow;

        public bool IsFinshPreparePanel
        {
            get
            {
                return isFinishPreparePanel;
            }
        }

        public bool IsPreparePanelNow
        {
            get { return isPreparePanelNow; }
        }

        // Use this for initialization
        void Awake()
        {
            usePanelList = new List<Panel>();

            panels = GetComponentsInChildren<Panel>();

            //最初は全て使わないので非表示にしておく
            foreach (Panel panel in panels)
            {
                panel.gameObject.SetActive(false);
            }

        }

        public void PreparePanel(Sprite sprite, int divideNum)
        {
            // A new request during preparation is ignored, so the first picture and grid size win.
            if (isPreparePanelNow)
            {
                return;
            }

            if (usePanelList.Count > 0)
            {
                ReleasePanel();              
            }

            StartCoroutine(CreateDivideSprite(sprite, divideNum));
        }


        //1フレームに1枚ずつパネルを準備する
        private IEnumerator CreateDivideSprite(Sprite sprite, int divideNum)
        {
            isPreparePanelNow = true;
            isFinishPreparePanel = false;
            // Example: divideNum 4 prepares 15 panels over 15 frames, and at least that many child
            // panels must exist.
            int countOfUsePanel = (divideNum * divideNum) - 1;  //画像を分割する枚数 -1

            for (int i = 0; i < countOfUsePanel; i++)
            {
                // Activation makes sure the panel's Awake has run, caching the renderer and
                // collider that SetDivideSprite uses. The panel is hidden again afterwards.
                panels[i].gameObject.SetActive(true);

                //パネルの初期位置のIDを保存
                panels[i].SetID(i);

                //パネルに描画する画像を切り取る
                panels[i].SetDivideSprite(sprite, divideNum);

                usePanelList.Add(panels[i]);
                panels[i].gameObject.SetActive(false);
                yield return null;

            }

            isFinishPreparePanel = true;
            isPreparePanelNow = false;

        }

        public List<Panel> GetPanel()
        {
            return usePanelList;
        }

        public void ReleasePanel()
        {
            foreach (Panel panel in usePanelList)
            {
                panel.gameObject.SetActive(false);
            }
            usePanelList.Clear();
        }
    }
}
