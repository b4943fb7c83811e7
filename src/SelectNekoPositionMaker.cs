/*
 * Creates makePosNum cat placement buttons under this object, each at its setPos position and
 * given its index as ID. Slots that already hold a cat are hidden. TouchCheck forwards a tap on
 * the SelectPosition layer to the tapped button.
 */
using UnityEngine;

public class SelectNekoPositionMaker : MonoBehaviour {

    public GameObject setObj;
    public int makePosNum;
    public Vector3[] setPos;
    private GameObject[] setPosObj;
    TouchCollider2D touchCollider2D;

    private void Awake()
    {
        // Taken from this object in Awake, so TouchCheck uses this object's own TouchCollider2D.
        touchCollider2D = gameObject.GetComponent<TouchCollider2D>();
    }
    // Use this for initialization
    void Start () {
        setPosObj = new GameObject[makePosNum];
        // setPos must have at least makePosNum entries.
        for (int i = 0; i < makePosNum; i++)
        {
            setPosObj[i] = (GameObject)Instantiate(setObj, setPos[i], Quaternion.identity);
            //これを親として扱う
            setPosObj[i].transform.SetParent(transform, false);
            //IDを設置
            setPosObj[i].GetComponent<SelectNekoPosition>().ID = i;
            //猫が設置されていたら、タッチを消す
            if (PlaceDateManager.Instance.GetPlaceDateNekoID(i) != -1)
            {
                setPosObj[i].SetActive(false);
            }
        }
    }

    //タッチ判定し、ボタンを押されていたら処理を送る
    public void TouchCheck()
    {
        //タッチされたボタンを取得
        GameObject touchObj = touchCollider2D.GetTouchGameObject("SelectPosition");
        if (touchObj)
        {
            touchObj.GetComponent<SelectNekoPosition>().SetCatPos();
            return;
        }
    }
}
