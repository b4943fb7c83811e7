/*
 * Tracks where things are placed in the room: six cat slots, each holding a cat ID and a goods ID,
 * and nine furniture slots. Each slot is a child GameObject carrying a PlaceDate component, with
 * -1 marking an empty field. SetUp builds the slots, loads them from PlayerPrefs keys numbered
 * from 1, resets cat and goods slots before the first tutorial, and shuffles the cat slots.
 * Setters save the whole slot group after every change and keep the use flags of the Neko, Goods
 * and Furnitures managers in step.
 */
using UnityEngine;

public class PlaceDateManager : MonoBehaviour {

    /// <summary>
    /// シングルトンクラス
    /// インスタンス宣言
    /// </summary>
    public static PlaceDateManager Instance;

    //プロパティ
    public GameObject placeDateObj;
    /// <summary>
    /// Created by InitDate in SetUp; every other method indexes into these arrays, so none of them
    /// may be called before SetUp.
    /// </summary>
    private GameObject[] nekoPlaceDates;
    private GameObject[] furniturePlaceDates;
    /// <summary>
    /// The counts are public fields, so the arrays, loops and saved keys follow whatever values
    /// they hold when SetUp runs. Indexes passed to the accessors range from 0 to count-1, while
    /// saved keys use 1 to count.
    /// </summary>
    public int nekoPlaceDateNum = 6;
    public int furniturePlaceDateNum = 9;

    //プロパティ-----------------

    private bool isFinishInit
    {
        get;
        set;
    }

    /// <summary>
    /// Set true once the saved placements are loaded, before the tutorial reset and shuffle;
    /// FinSetUp only turns true after those steps too.
    /// </summary>
    public bool IsFinishInit
    {
        get
        {
            return isFinishInit;
        }
        protected set
        {
            isFinishInit = value;
        }
    }

    public bool FinSetUp
    {
        get;
        protected set;
    }

    /// <summary>
    /// Same single-instance rule as the other managers: a duplicate destroys itself, and the first
    /// one survives scene loads.
    /// </summary>
    void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(gameObject);

        FinSetUp = false;
    }

    /// <summary>
    /// データの読み込み
    /// </summary>
    public void SetUp()
    {
        // InitDate must come first because the load methods fill the slot objects it creates.
        InitDate();
        LoadNekoPlaceDate();
        LoadFurniturePlaceDate();

        IsFinishInit = true;

        //チュートリアル前は置き場データを初期化
        if (!PlayerDateManager.Instance.TutorialFlag1)
        {
            // Clears cat and goods IDs in memory only; furniture slots keep their loaded IDs, and
            // the cleared values reach PlayerPrefs at the next save call.
            Init();
        }

        //置き場所をランダムに移動
        MovePosition();

        FinSetUp = true;
    }

    //プライベートメソッド--------------
    //セットアップメソッド
    /// <summary>
    /// 最初はネコとグッズの置いてある場所をなしにする
    /// </summary>
    private void Init()
    {
        for (int i = 0; i < nekoPlaceDateNum; ++i)
        {
            PlaceDate placeDate = nekoPlaceDates[i].GetComponent<PlaceDate>();

            placeDate.SetNekoID(-1);
            placeDate.SetGoodsID(-1);
        }

    }

    private void InitDate()
    {
        nekoPlaceDates = new GameObject[nekoPlaceDateNum];

        for (int i = 0; i < nekoPlaceDateNum; ++i)
        {
            // Each slot is a fresh copy of placeDateObj, parented here without keeping its world
            // position, so it lives across scenes with the manager. placeDateObj must carry a
            // PlaceDate component for the GetComponent calls elsewhere.
            nekoPlaceDates[i] = Instantiate(this.placeDateObj);
            nekoPlaceDates[i].name = "NekoPlaceDate" + (i + 1);
            nekoPlaceDates[i].transform.SetParent(transform, false);
        }

        furniturePlaceDates = new GameObject[furniturePlaceDateNum];

        for (int i = 0; i < furniturePlaceDateNum; ++i)
        {
            furniturePlaceDates[i] = Instantiate(this.placeDateObj);
            furniturePlaceDates[i].name = "FurniturePlaceDate" + (i + 1);
            furniturePlaceDates[i].transform.SetParent(transform, false);
        }
    }

    /// <summary>
    /// データの読み込み
    /// </summary>
    private void LoadNekoPlaceDate()
    {
        for (int i = 0; i < nekoPlaceDateNum; ++i)
        {
            PlaceDate placeDate = nekoPlaceDates[i].GetComponent<PlaceDate>();

            // Slot i reads keys with suffix i+1; for example, slot 0 uses NEKOPLACE1 and
            // GOODSPLACE1. Missing keys load as -1, an empty slot.
            placeDate.SetNekoID(PlayerPrefs.GetInt("NEKOPLACE" + (i + 1), -1));
            placeDate.SetGoodsID(PlayerPrefs.GetInt("GOODSPLACE" + (i + 1), -1));
        }
    }

    /// <summary>
    /// 家具データの読み込み
    /// </summary>
    private void LoadFurniturePlaceDate()
    {
        for (int i = 0; i < furniturePlaceDateNum; ++i)
        {
            PlaceDate placeDate = furniturePlaceDates[i].GetComponent<PlaceDate>();

            placeDate.SetFurnitureID(PlayerPrefs.GetInt("FURNITUREPLACE" + (i + 1), -1));
        }
    }

    /// <summary>
    /// データの保存
    /// </summary>
    public void SaveNekoPlaceDate()
    {
        // Writes every cat slot, not only the changed one, then flushes PlayerPrefs.
        for (int i = 0; i < nekoPlaceDateNum; ++i)
        {
            PlaceDate placeDate = nekoPlaceDates[i].GetComponent<PlaceDate>();

            PlayerPrefs.SetInt("NEKOPLACE" + (i+1), placeDate.GetNekoID());
            PlayerPrefs.SetInt("GOODSPLACE" + (i+1), placeDate.GetGoodsID());
        }

        PlayerPrefs.Save();
    }

    /// <summary>
    /// 家具のデータ保存
    /// </summary>
    public void SaveFurniturePlaceDate()
    {
        for (int i = 0; i < furniturePlaceDateNum; ++i)
        {
            PlaceDate placeDate = furniturePlaceDates[i].GetComponent<PlaceDate>();

            PlayerPrefs.SetInt("FURNITUREPLACE" + (i + 1), placeDate.GetFurnitureID());
        }

        PlayerPrefs.Save();
    }

    //セッター・ゲッターメソッド
    /// <summary>
    /// 置くネコのIDを変更する
    /// </summary>
    /// <param name="index"></param>
    /// <param name="ID"></param>
    public void SetPlaceDateNekoID(int index, int ID)
    {
        // Only the slot changes; the cat's own use flag in NekoDateManager is not touched here.
        nekoPlaceDates[index].GetComponent<PlaceDate>().SetNekoID(ID);

        //変更データを保存
        SaveNekoPlaceDate();
    }

    /// <summary>
    /// 置くネコのIDを返す
    /// </summary>
    /// <returns></returns>
    public int GetPlaceDateNekoID(int index)
    {
        return nekoPlaceDates[index].GetComponent<PlaceDate>().GetNekoID();
    }

    /// <summary>
    /// ネコが置かれている場所から検索して初期化する
    /// </summary>
    /// <param name="ID"></param>
    public void ResetPlaceDateNekoID(int ID)
    {
        //置かれている部屋データから置かれているネコを検索
        for (int i = 0; i < nekoPlaceDateNum; ++i)
        {
            PlaceDate placeDate = nekoPlaceDates[i].GetComponent<PlaceDate>();

            int nekoID = placeDate.GetNekoID();
            int goodsID = placeDate.GetGoodsID();


            // Each slot holding this cat is emptied and saved, after the cat and any goods in the
            // slot are marked unused. PlaceDate.Update recomputes isUsing every frame from the
            // IDs, so clearing it directly only makes the change visible before the next frame.
            if (nekoID == ID)
            {
                //ネコの仕様状態を変更
                NekoDateManager.Instance.SetIsUsing(nekoID, false);

                //グッズの仕様状態を変更
                if (goodsID != -1)
                {
                    GoodsDateManager.Instance.SetIsUsing(goodsID, false);
                }

                //置かれている部屋データの使用状態を変更
                placeDate.isUsing = false;

                //置くデータを初期化
                placeDate.SetNekoID(-1);
                placeDate.SetGoodsID(-1);

                //変更データを保存
                SaveNekoPlaceDate();
            }
        }
    }

    //-----
    /// <summary>
    /// 置くグッズのIDを変更する
    /// </summary>
    /// <param name="index"></param>
    /// <param name="ID"></param>
    public void SetPlaceDateGoodsID(int index, int ID)
    {
        // The new goods is marked used before the old one is released, and the old one is released
        // only when it differs, so re-setting the same ID leaves it used. Example: the slot holds
        // 4 and 7 is set, so 7 becomes used and 4 unused. Passing -1 empties the slot and releases
        // what it held.
        if (ID != -1)
        {
            //今セットするグッズの使用状態をTrueにする
            GoodsDateManager.Instance.SetIsUsing(ID, true);
        }

        PlaceDate _placeDate = nekoPlaceDates[index].GetComponent<PlaceDate>();
        //もし、すでに別のグッズ置いていたらそのグッズの使用状態をFalseに
        if (_placeDate.GetGoodsID() != -1 && _placeDate.GetGoodsID() != ID)
        {
            GoodsDateManager.Instance.SetIsUsing(_placeDate.GetGoodsID(), false);
        }

        //グッズのIDを変更
        _placeDate.SetGoodsID(ID);

        //変更データを保存
        SaveNekoPlaceDate();
    }

    /// <summary>
    /// 置くグッズIDを返す
    /// </summary>
    /// <returns></returns>
    public int GetPlaceDateGoodsID(int index)
    {
        return nekoPlaceDates[index].GetComponent<PlaceDate>().GetGoodsID();
    }

    /// <summary>
    /// グッズが置かれている場所から検索して初期化する
    /// </summary>
    /// <param name="ID"></param>
    public void ResetPlaceDateGoodsID(int ID)
    {
        //置かれている部屋データから置かれているグッズを検索
        for (int i = 0; i < nekoPlaceDateNum; ++i)
        {
            PlaceDate placeDate = nekoPlaceDates[i].GetComponent<PlaceDate>();

            int goodsID = placeDate.GetGoodsID();

            // Only the goods ID is cleared; the cat in that slot stays placed.
            if (goodsID == ID)
            {
                //グッズの仕様状態を変更
                GoodsDateManager.Instance.SetIsUsing(goodsID, false);

                //置くデータを初期化
                placeDate.SetGoodsID(-1);

                //変更データを保存
                SaveNekoPlaceDate();
            }
        }
    }

    //-----
    /// <summary>
    /// 置く家具IDを変更する
    /// </summary>
    /// <param name="index"></param>
    /// <param name="ID"></param>
    public void SetPlaceDateFurnitureID(int index, int ID)
    {
        // Overwrites the slot; nothing here changes the use flag of furniture the slot held
        // before.
        furniturePlaceDates[index].GetComponent<PlaceDate>().SetFurnitureID(ID);

        //家具を使用状態に変更
        FurnituresDateManager.Instance.SetIsUsing(ID, true);

        //変更データを保存
        SaveFurniturePlaceDate();
    }

    /// <summary>
    /// 置く家具IDを返す
    /// </summary>
    /// <returns></returns>
    public int GetPlaceDateFurnitureID(int index)
    {
        return furniturePlaceDates[index].GetComponent<PlaceDate>().GetFurnitureID();
    }

    /// <summary>
    /// 家具が置かれている場所から検索して初期化する
    /// </summary>
    /// <param name="ID"></param>
    public void ResetPlaceDateFurnitureID(int ID)
    {
        //置かれている部屋データから置かれている家具を検索
        for (int i = 0; i < furniturePlaceDateNum; ++i)
        {
            PlaceDate placeDate = furniturePlaceDates[i].GetComponent<PlaceDate>();

            int placeID = placeDate.GetFurnitureID();


            // Every furniture slot holding the ID is emptied, released in FurnituresDateManager
            // and saved.
            if (placeID == ID)
            {
                //家具の使用状態を変更
                FurnituresDateManager.Instance.SetIsUsing(placeID, false);

                //置くデータを初期化
                placeDate.SetFurnitureID(-1);

                //変更データを保存
                SaveFurniturePlaceDate();
            }
        }
    }

    /// <summary>
    /// ネコの置き場所をランダムに移動する
    /// </summary>
    public void MovePosition()
    {
        //置き場の数を取得
        int placeDateNum = 0;
        // When IsRoomMagnifyFlag is false, only the first three cat slots take part in the
        // shuffle; otherwise all nekoPlaceDateNum slots do.
        if (!FurnituresDateManager.Instance.IsRoomMagnifyFlag)
        { placeDateNum = 3; }
        else
        { placeDateNum = nekoPlaceDateNum; }

        //置き場の数だけランダムに移動
        Random.seed = (int)(Time.time * 100f);
        // Each slot i swaps with a random slot from 0 to placeDateNum-1, since Range's integer
        // upper bound is exclusive; a draw equal to i leaves it in place. The seed is Time.time
        // times 100, so 2.5 seconds gives 250. The shuffle is not saved here and persists only
        // when a later save writes the slots.
        for (int i = 0; i < placeDateNum; ++i)
        {
            //ランダムに取得
            int rnd = Random.Range(0, placeDateNum);

            //その置き場と入れ替る
            ChengPosition(i, rnd);
        }
    }


    /// <summary>
    /// 置き場情報の交換
    /// </summary>
    /// <param name="AID">A</param>
    /// <param name="BID">B</param>
    private void ChengPosition(int AID, int BID)
    {
        //AとBの情報を一時的に記録
        int nekoIDA = Instance.GetPlaceDateNekoID(AID);
        int goodsIDA = Instance.GetPlaceDateGoodsID(AID);

        int nekoIDB = Instance.GetPlaceDateNekoID(BID);
        int goodsIDB = Instance.GetPlaceDateGoodsID(BID);

        //各自の情報を交換
        PlaceDate AplaceDate = nekoPlaceDates[AID].GetComponent<PlaceDate>();
        PlaceDate BplaceDate = nekoPlaceDates[BID].GetComponent<PlaceDate>();

        // All four values were captured before these writes, so neither slot's old contents are
        // lost; Instance is this same object while it is the live manager.
        AplaceDate.SetNekoID(nekoIDB);
        AplaceDate.SetGoodsID(goodsIDB);

        BplaceDate.SetNekoID(nekoIDA);
        BplaceDate.SetGoodsID(goodsIDA);
    }
}
