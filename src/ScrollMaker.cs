/*
 * Builds a grid of makeNum copies of makeObj under parentObj. Elements fill a row left to right
 * before moving down to the next row. parentObj's height is then resized to fit the rows, and
 * calling OnCreate again destroys the earlier elements first.
 */
using UnityEngine;

public class ScrollMaker : MonoBehaviour
{
    public GameObject makeObj;
    public GameObject parentObj;
    public int makeNum;
    public int row;
    public int column;
    public GameObject[] elementObj;
    //要素同士の距離
    public Vector2 elementSpace = new Vector2(0f, 0f);
    //始めの要素を置く場所
    public Vector2 elementStart = new Vector2(0f, 0f);

    // Use this for initialization
    public void OnCreate(int num = 0, int _row = 0, int _colimn = 0)
    {
        // A num of 0 keeps the current makeNum, row and column values.
        if (num != 0)
        {
            makeNum = num;
            row = _row;
            column = _colimn;
        }

        if (elementObj.Length != 0)
        {
            Delete();
        }

        //プレハブ作成
        elementObj = new GameObject[makeNum];
        for (int i = 0; i < makeNum; i++)
        {
            //行
            int r = i / column;
            //列
            int c = i % column;
            //描画位置	
            Vector2 pos;
            pos.x = elementStart.x + elementSpace.x * c;
            // y is negated so rows go downward. For i=5: x = start.x + space.x and y = -(start.y +
            // 2 × space.y).
            pos.y = -(elementStart.y + elementSpace.y * r);
            //作成
            elementObj[i] = (GameObject)Instantiate(makeObj, pos, Quaternion.identity);
            elementObj[i].transform.SetParent(parentObj.transform, false);
            elementObj[i].name = "Element" + (i + 1).ToString();
        }

        //イメージエリアを更新	
        RectTransform rect = parentObj.GetComponent<RectTransform>();
        // Height is elementStart.y as a margin at top and bottom plus one elementSpace.y per row.
        // Width is kept. row is used as given, not derived from makeNum.
        rect.sizeDelta = new Vector2(rect.rect.width, elementStart.y * 2f + elementSpace.y * row);
    }

    //消去処理
    public void Delete()
    {
        for (int i = 0; i < elementObj.Length; i++)
            Destroy(elementObj[i]);
    }
}
