/*
 * One cell of the puzzle grid. It stores its index, the row (horizontal) and column (vertical)
 * derived from that index, and the panel currently recorded on it.
 */
using UnityEngine;

namespace Puzzle
{
    public class Tile: MonoBehaviour
    {             
        //現在パネルが置かれているか
        private Panel panel;

        private int id;
        private int row;
        private int culomn;

        public int Row
        {
            get { return row; }
        }

        public int Culomn
        {
            get { return culomn; }
        }

        public void SetID(int id)
        {
            this.id = id;
        }

        public void SetRowAndCulom(int divideNum)
        {
            // SetID must come first. With divideNum 3, ID 7 gives row 1 and column 2.
            row = id % divideNum;
            culomn = id / divideNum;
        }

        public int GetID()
        {
            return id;
        }


        public void GetTileRowCulomn(out int row, out int culomn)
        {
            row = this.row;
            culomn = this.culomn;
        }

        public bool IsPanelOn()
        {
            // Uses Unity's object truth test, so a null or destroyed panel counts as none.
            if (panel)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public void SetPanel(Panel panel)
        {
            this.panel = panel;
        }

        public Panel GetOnPanel()
        {
            return panel;
        }
    }
}
