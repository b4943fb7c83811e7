/*
 * Hands a goods type and ID from one scene to the next through a persistent singleton. Once
 * DataPassing returns goodsID, the next Update destroys the object and clears Instance, so a fresh
 * copy can take over.
 */
using UnityEngine;


// シーン間のデータ受け渡しクラス（グッズ・家具）
public class SelectGoodsDate : MonoBehaviour {

    public static SelectGoodsDate Instance;

    public GoodsSelect.GOODS_TYPE goodsType = GoodsSelect.GOODS_TYPE.NORMAL;
    public int goodsID = -1;
    private bool isDataPassing = false;


    void Awake()
    {
        if (Instance != null)
        {
            Destroy(this.gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(this.gameObject);

        isDataPassing = false;
    }

    public int DataPassing()
    {
        isDataPassing = true;
        return goodsID;
    }

    public void Update()
    {
        if(isDataPassing)
        {
            Destroy(this.gameObject);
            Instance = null;
            return;
        }
    }
}
