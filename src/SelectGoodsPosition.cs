/*
 * A placement slot for goods. When tapped outside a fade, it plays sound 005 and stores the goods
 * ID from the data catcher at this slot's ID, as either a normal goods or a furniture placement.
 */
using UnityEngine;

public class SelectGoodsPosition : MonoBehaviour {

    public GameObject dateCatcherObj;
    /// <summary>
    /// Stays -1 until SetGoodsPositionMaker assigns the slot index.
    /// </summary>
    public int ID = -1;

    //部屋に使うものを置く
    public void SetGoodsPosition()
    {
        // Taps during a fade are ignored entirely.
        if (FadeManager.Instance.IsFadeing == true){ return; }
        //GoodsTypeの取得
        GoodsSelect.GOODS_TYPE goodsType = dateCatcherObj.GetComponent<SelectGoodsDateCatcher>().GoodsType;
        //セット
        AudioManager.Instance.Play("005");
        int goodsID = dateCatcherObj.GetComponent<SelectGoodsDateCatcher>().GoodsID;
        switch (goodsType)
        {
            case GoodsSelect.GOODS_TYPE.NORMAL:
                PlaceDateManager.Instance.SetPlaceDateGoodsID(ID, goodsID);
                break;

            case GoodsSelect.GOODS_TYPE.FURNITURE:
                //999だけの時は特殊処理
                if (goodsID == 999)
                {
                    //時計は特殊用意
                    FurnituresDateManager.Instance.SetIsUsing(goodsID, true);
                }
                else
                {
                    PlaceDateManager.Instance.SetPlaceDateFurnitureID(ID, goodsID);
                }
                break;
        }
    }

}
