using UnityEngine;

public class PlaceDate : MonoBehaviour {

    //プロパティ
    public bool isUsing;

    //ネコのデータ
    public int nekoID = -1;

    //グッズのデータ
    public int goodsID = -1;

    //家具のデータ
    public int furnitureID = -1;

    // Use this for initialization
    void Awake () {
        isUsing = false;
    }
	
	// Update is called once per frame
	void Update () {

        if (nekoID == -1 && goodsID == -1 && furnitureID == -1)
            { isUsing = false; }
        else
            { isUsing = true; }
	
	}

    /// <summary>
    /// ネコのIDを設定する
    /// </summary>
    /// <param name="_ID"></param>
    public void SetNekoID(int _ID)
    {
        nekoID = _ID;
    }

    /// <summary>
    /// ネコのIDを取得する
    /// </summary>
    /// <returns></returns>
    public int GetNekoID()
    {
        return nekoID;
    }

    //--------------

    /// <summary>
    /// グッズのIDを設定する
    /// </summary>
    /// <param name="_ID"></param>
    /// <returns></returns>
    public void SetGoodsID(int _ID)
    {
        goodsID = _ID;
    }

    /// <summary>
    /// グッズのIDを取得する
    /// </summary>
    /// <returns></returns>
    public int GetGoodsID()
    {
        return goodsID;
    }

    //----------------

    /// <summary>
    /// 家具のIDを設定する
    /// </summary>
    /// <param name="_ID"></param>
    /// <returns></returns>
    public void SetFurnitureID(int _ID)
    {
        furnitureID = _ID;
    }

    /// <summary>
    /// 家具のIDを取得する
    /// </summary>
    /// <returns></returns>
    public int GetFurnitureID()
    {
        return furnitureID;
    }

}
