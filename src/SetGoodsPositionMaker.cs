/*
 * Builds the placement buttons for the goods type chosen earlier and decides which ones are
 * usable. Awake reads the type from SelectGoodsDate and creates one SelectGoodsPosition for each
 * entry of normalGoodsPos or furnitureGoodsPos, giving each its index and the data catcher. Start
 * runs after the scene's Awake calls, so the catcher already holds GoodsID when each button is
 * shown or hidden from the room's current objects. TouchCheck forwards a tap on the SelectPosition
 * layer to the button, then loads the main scene.
 */
using UnityEngine;

public class SetGoodsPositionMaker : MonoBehaviour {

    public GameObject dateCatcherObj;

    //SetGoodsPositionが付加されているオブジェクト
    public GameObject selectObj;
    //作成したもの達
    private GameObject[] select;

    //部屋に配置できるテーブルオブジェクトと場所
    public GameObject nekoObjectMakerObj;
    //部屋に配置できる家具オブジェクトと場所
    public GameObject furnitureObjectMakerObj;


    //座標
    public Vector3[] normalGoodsPos;
    public Vector3[] furnitureGoodsPos;
   

    //グッズの種類
    private GoodsSelect.GOODS_TYPE type;

    //どの家具にセットできるかを格納
    public FurnitureSize.FURNITURE_SIZE[] furnitureSize;



    // Use this for initialization
    private void Awake()
    {
        //グッズの種類を取得
        type = SelectGoodsDate.Instance.goodsType;

        // Any other type creates no buttons, and Start does nothing for it.
        switch (type)
        {
            case GoodsSelect.GOODS_TYPE.NORMAL:
                CreateNormalGoodsSelect();
               break;

            case GoodsSelect.GOODS_TYPE.FURNITURE:
                CreateFurnitureGoodsSelect();
                break;
        }


    }
    //開始時
    private void Start()
    {
        //タイプ毎の特殊処理
        switch (type)
        {
            case GoodsSelect.GOODS_TYPE.NORMAL:
                SetNormalGoodsButtonActive();
                break;

            case GoodsSelect.GOODS_TYPE.FURNITURE:
                SetFurnitureButtonActive();
                break;

        }
    }

    //ハウス物品用のボタンを作成
    private void CreateNormalGoodsSelect()
    {
        int posNum = normalGoodsPos.Length;
        select = new GameObject[posNum];
        for (int i = 0; i < posNum; i++)
        {
            select[i] = (GameObject)Instantiate(selectObj, normalGoodsPos[i], Quaternion.identity);
            select[i].transform.SetParent(transform, false);
            // The index doubles as the slot ID stored by SelectGoodsPosition.
            select[i].GetComponent<SelectGoodsPosition>().ID = i;
            select[i].GetComponent<SelectGoodsPosition>().dateCatcherObj = dateCatcherObj;
        }
    }
    //ボタン更新処理
    private void SetNormalGoodsButtonActive()
    {
        int posNum = normalGoodsPos.Length;
        //物品のIDを取得し、ユーザーネームを取得
        int goodsID = dateCatcherObj.GetComponent<SelectGoodsDateCatcher>().GoodsID;
        string userName = GoodsDateManager.Instance.GetUserName(goodsID);

        //グッズデータMakerに繋ぎ行く
        NekoObjectMaker maker = nekoObjectMakerObj.GetComponent<NekoObjectMaker>();
        //セット位置ボタンの数だけ回す
        for (int i = 0; i < posNum; i++)
        {
            //名前が違うならnonActive
            if (maker.GetNekoObjectNekoName(i) != userName)
            {
                select[i].SetActive(false);
            }
            //設置場所にすでに家具があるか
            else if (maker.GetNekoObjectActive(i))
            {
                select[i].SetActive(true);
            }
            //家具があるか
            else
            {
                select[i].SetActive(false);
            }
        }
    }

    //インテリア家具用のボタンを作成
    private void CreateFurnitureGoodsSelect()
    {
        int posNum = furnitureGoodsPos.Length;
        select = new GameObject[posNum];
        for (int i = 0; i < posNum; i++)
        {
            select[i] = (GameObject)Instantiate(selectObj, furnitureGoodsPos[i], Quaternion.identity);
            select[i].transform.SetParent(transform, false);
            select[i].GetComponent<SelectGoodsPosition>().ID = i;
            select[i].GetComponent<SelectGoodsPosition>().dateCatcherObj = dateCatcherObj;
        }
    }
    //ボタン更新処理
    private void SetFurnitureButtonActive()
    {
        int posNum = furnitureGoodsPos.Length;
        //家具フラグを取得
        FurnitureObjectMaker maker = furnitureObjectMakerObj.GetComponent<FurnitureObjectMaker>();
        // furnitureSize needs at least as many entries as furnitureGoodsPos.
        for (int i = 0; i < posNum; i++)
        {
            //家具が格納されているか
            if (maker.GetFurnitureObjectActive(i))
            {
                //アクティブにしない
                select[i].SetActive(false);
            }
            else
            {
                select[i].SetActive(true);
            }
            //寸法
            int furnitureID = dateCatcherObj.GetComponent<SelectGoodsDateCatcher>().GoodsID;
            FurnitureSize.FURNITURE_SIZE selectFurnitureSize = FurnituresDateManager.Instance.GetFurnitureSize(furnitureID);
            // The size check runs after the occupancy check and can only hide a button. An empty
            // slot whose size differs from the selected furniture's size stays hidden.
            if (selectFurnitureSize != furnitureSize[i])
            {
                //アクティブにしない
                select[i].SetActive(false);
            }
        }
    }



    //タッチ判定し、ボタンを押されていたら処理を送る
    public void TouchCheck()
    {
        //タッチされたボタンを取得
        GameObject touchObj = TouchCollider2DManager.Instance.GetTouchGameObject("SelectPosition");
        if (touchObj)
        {
            touchObj.GetComponent<SelectGoodsPosition>().SetGoodsPosition();
            // The main scene loads after every tap on a button, whichever goods type was stored.
            GameManager.Instance.LoadLevel("main", "Main", 0.3f);
            return;
        }
    }
}
