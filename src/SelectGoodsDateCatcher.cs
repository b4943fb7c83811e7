/*
 * At Awake, copies the goods type and the ID returned by SelectGoodsDate.DataPassing, so other
 * components on this screen can read them from here.
 */
using UnityEngine;

public class SelectGoodsDateCatcher : MonoBehaviour {

    //グッズの種類を受け取る
    public GoodsSelect.GOODS_TYPE GoodsType { get; protected set; }
    //プロパティ
    public int GoodsID { get; protected set; }

    //データを取得
    private void Awake()
    {
        //データ受け取り
        GoodsType = SelectGoodsDate.Instance.goodsType;
        GoodsID = SelectGoodsDate.Instance.DataPassing();
    }
}
