/*
 * Loads the goods table from the "datetext" bundle into GoodsDate rows, then overlays each row's
 * in-use and unlocked flags from PlayerPrefs keys built as "Goods" + ID + "U" or "R". SetUp also
 * clears every row's flags in memory while PlayerDateManager reports TutorialFlag1 as false, so
 * PlayerDateManager must be set up first. Getters and setters take a goods ID and find its row
 * with a linear search, and setters save at once. The ID-array methods return unlocked or locked
 * IDs in table order.
 */
using UnityEngine;
/// <summary>
/// グッズのデータの保存
/// </summary>
public class GoodsDateManager : MonoBehaviour
{

    /// <summary>
    /// The single live manager, assigned in Awake and kept across scene loads.
    /// </summary>
    public static GoodsDateManager Instance;
    public GameObject goodsDateObj;
    public int goodsNum;
    public string dateText;
    /// <summary>
    /// One entry per data row, in table order; entry i comes from line i + 1 of the text.
    /// </summary>
    private GoodsDate[] goodsDate;
    //初期化が終わったかどうかのフラグ
    public bool FinSetUp { get; protected set; }

    /// <summary>
    /// First instance wins and survives scene loads; any duplicate destroys its own GameObject.
    /// </summary>
    void Awake()
    {
        if (Instance != null)
        {
            GameObject.Destroy(this.gameObject);
        }
        else
        {
            Instance = this;
            GameObject.DontDestroyOnLoad(this.gameObject);
            this.FinSetUp = false;
        }
    }
    /// <summary>
    /// これが初期化
    /// </summary>
    public void SetUp()
    {
        string[] strDate = LoadDateFile();

        // Drops the header line and the empty entry after the final line break: a header, 3 rows
        // and a trailing break give 5 strings and 3 goods.
        goodsNum = strDate.Length - 1 - 1;//・最後が\0 ・最初の行は、変数名

        InitGoodsDate();
        SetAllGoodsDate(strDate);

        //一枚目の報酬を受け取っていない場合は、初期化する。
        if (PlayerDateManager.Instance.TutorialFlag1 == false)
        {
            // InitDate changes memory only, not PlayerPrefs, so the saved flags remain until a
            // setter writes them.
            InitDate();
        }
        this.FinSetUp = true;
    }

    private string[] LoadDateFile()
    {
        TextAsset LoadFile = AssetManager.instance.GetAssetFromBundle("datetext", "GoodsDateParameter") as TextAsset;
        string alltext = LoadFile.text;
        string[] strDate = alltext.Split(new string[] { "\r\n" }, System.StringSplitOptions.None);

        return strDate;
    }
    /// <summary>
    /// 初回起動時に、グッズを全部解放していなくて、使用グッズを変えられる状態にして置いたので、
    /// チュートリアルを達成していなかったら、使えないグッズを使っていないことにする。
    /// </summary>
    private void InitDate()
    {
        // Clears both flags on every row, so no goods count as used or unlocked until they are set
        // again.
        for (int i = 0; i < goodsNum; i++)
        {
            GoodsDate goodsDate = this.goodsDate[i];
            goodsDate.IsUseFlag = false;
            goodsDate.IsReleaseFlag = false;//全て解放していないグッズにする。
        }
    }

    //初回起動セーブファイルを作り、初期化する。
    private void InitGoodsDate()
    {
        goodsDate = new GoodsDate[goodsNum];

        for (int i = 0; i < goodsNum; i++)
        {
            //new用意しておく
            this.goodsDate[i] = new GoodsDate();
        }
    }

    private void SetAllGoodsDate(string[] strDate)
    {
        for (int i = 0; i < goodsNum; i++)
        {
            // Columns are indexed by GoodsDateType values; int.Parse throws on a non-number in ID
            // or TOY_ID.
            string[] columnString = strDate[i + 1].Split(',');
            GoodsDate goodsDate = this.goodsDate[i];

            goodsDate.ID = int.Parse(columnString[(int)GoodsDateType.ID]);
            goodsDate.GoodsName = columnString[(int)GoodsDateType.GOODS_NAME];
            goodsDate.GoodsUserName = columnString[(int)GoodsDateType.NEKO_NAME];
            goodsDate.ToyID = int.Parse(columnString[(int)GoodsDateType.TOY_ID]);
            goodsDate.SelectSpriteName = columnString[(int)GoodsDateType.SELECT_IMAGE];
            goodsDate.CheckSpriteName = columnString[(int)GoodsDateType.CHECK_IMAGE];
            goodsDate.StrDate = columnString[(int)GoodsDateType.STRDATE];
            goodsDate.AssetBundleName = columnString[(int)GoodsDateType.ASSET_BUNDLE_NAME];

            //使用フラグと解放フラグをロードする
            int useFlag = UnityEngine.PlayerPrefs.GetInt("Goods" + goodsDate.ID + "U", 0);
            // A key never saved reads as 0, so goods the player has not touched start unused.
            if (useFlag == 0)//セーブしていなかったらfalse
            {
                goodsDate.IsUseFlag = false;
            }
            else//セーブしていたら
            {
                goodsDate.IsUseFlag = true;
            }


            // For example, ID 7 is unlocked when "Goods7R" holds any non-zero value.
            int releaseFlag = UnityEngine.PlayerPrefs.GetInt("Goods" + goodsDate.ID + "R", 0);
            if (releaseFlag == 0)//セーブしていなかったらfalse
            {
                goodsDate.IsReleaseFlag = false;
            }
            else//セーブしていたら
            {
                goodsDate.IsReleaseFlag = true;
            }

        }
    }

    public int GetID(int index)
    {
        GoodsDate goodsDate = this.goodsDate[index];
        return goodsDate.ID;
    }

    public string GetName(int ID)
    {
        int arrayIndex = this.GetArrayIndexForID(ID);

        GoodsDate goodsDate = this.goodsDate[arrayIndex];
        return goodsDate.GoodsName;
    }
    public int GetToyID(int ID)
    {
        int arrayIndex = this.GetArrayIndexForID(ID);

        GoodsDate goodsDate = this.goodsDate[arrayIndex];
        return goodsDate.ToyID;
    }

    public string GetUserName(int ID)
    {
        int arrayIndex = this.GetArrayIndexForID(ID);

        GoodsDate goodsDate = this.goodsDate[arrayIndex];
        return goodsDate.GoodsUserName;
    }

    /// <summary>
    /// Writes 1 or 0 to the "U" key and saves at once; an unknown ID gives index -1, and the array
    /// access throws before anything is saved.
    /// </summary>
    public void SetIsUsing(int ID, bool flag)
    {
        int arrayIndex = this.GetArrayIndexForID(ID);

        GoodsDate goodsDate = this.goodsDate[arrayIndex];
        goodsDate.IsUseFlag = flag;

        if (flag) // 外部には、グッズの使用を記録する
        {
            UnityEngine.PlayerPrefs.SetInt("Goods" + goodsDate.ID + "U", 1);
        }
        else // 外部には、グッズの使用していないを記録する
        {
            UnityEngine.PlayerPrefs.SetInt("Goods" + goodsDate.ID + "U", 0);
        }

        UnityEngine.PlayerPrefs.Save();
    }
    public bool GetIsUsing(int ID)
    {
        int arrayIndex = this.GetArrayIndexForID(ID);

        GoodsDate goodsDate = this.goodsDate[arrayIndex];
        return goodsDate.IsUseFlag;
    }

    /// <summary>
    /// Same pattern as SetIsUsing, but for the unlocked flag and the "R" key.
    /// </summary>
    public void SetIsRelease(int ID, bool flag)
    {
        int arrayIndex = this.GetArrayIndexForID(ID);
        GoodsDate goodsDate = this.goodsDate[arrayIndex];
        goodsDate.IsReleaseFlag = flag;

        if (flag)
            UnityEngine.PlayerPrefs.SetInt("Goods" + goodsDate.ID + "R", 1);
        else
            UnityEngine.PlayerPrefs.SetInt("Goods" + goodsDate.ID + "R", 0);

        UnityEngine.PlayerPrefs.Save();
    }
    public bool GetIsRelease(int ID)
    {
        int arrayIndex = this.GetArrayIndexForID(ID);

        GoodsDate goodsDate = this.goodsDate[arrayIndex];
        return goodsDate.IsReleaseFlag;
    }

    public Sprite GetSelectSprite(int ID)
    {
        int arrayIndex = this.GetArrayIndexForID(ID);
        GoodsDate goodsDate = this.goodsDate[arrayIndex];
        return AssetManager.instance.GetSpriteFromBundle(goodsDate.AssetBundleName, goodsDate.SelectSpriteName);
    }

    public Sprite GetCheckSprite(int ID)
    {
        int arrayIndex = this.GetArrayIndexForID(ID);

        GoodsDate goodsDate = this.goodsDate[arrayIndex];
        return AssetManager.instance.GetSpriteFromBundle(goodsDate.AssetBundleName, goodsDate.CheckSpriteName);
    }

    public string GetStrDate(int ID)
    {
        int arrayIndex = this.GetArrayIndexForID(ID);

        GoodsDate goodsDate = this.goodsDate[arrayIndex];
        return goodsDate.StrDate;
    }

    public int GetAllGoodsNum()
    {
        return goodsNum;
    }
    /// <summary>
    /// Two passes: the first counts unlocked goods to size the array exactly, and the second fills
    /// it in table order. IDs 1, 2 and 3 with only 2 unlocked give [2]; with none unlocked the
    /// result is an empty array.
    /// </summary>
    public int[] GetReleaseGoodsID()
    {
        int arrNum = 0;
        for (int i = 0; i < goodsNum; i++)
        {
            int id = this.GetID(i);
            if (this.GetIsRelease(id))
                arrNum++;
        }
        int[] getIDs = new int[arrNum];
        int j = 0;
        for (int i = 0; i < goodsNum; i++)
        {
            int id = this.GetID(i);
            if (this.GetIsRelease(id))
            {
                getIDs[j] = id;
                j++;
            }
        }
        return getIDs;
    }
    /// <summary>
    /// Searches the whole array and returns the first match, or -1 for an unknown ID.
    /// </summary>
    private int GetArrayIndexForID(int ID)
    {
        int arrayIndex = -1;
        for (int i = 0; i < this.goodsDate.Length; i++)
        {
            if (this.goodsDate[i].ID == ID)
            {
                arrayIndex = i;
                break;
            }
        }

        return arrayIndex;
    }

    /// <summary>     
    /// 解放してないグッズのIDを取得     
    /// </summary>     
    /// <returns>解放していないグッズID群</returns>     
    public int[] GetNoReleaseGoodsIDArray()
    {
        // Collects locked IDs in table order.
        System.Collections.Generic.List<int> noReleaseGoodsIDArray = new System.Collections.Generic.List<int>();

        for (int i = 0; i < goodsNum; i++)
        {
            int id = this.GetID(i);
            //解放したか取得
            if (GetIsRelease(id) == false)
            {
                noReleaseGoodsIDArray.Add(id);
            }
        }
        // Returns null rather than an empty array when every entry is unlocked, so callers must
        // check for null.
        if (noReleaseGoodsIDArray.Count == 0)
        {
            return null;
        }
        int[] getIDs = new int[noReleaseGoodsIDArray.Count];
        for (int i = 0; i < noReleaseGoodsIDArray.Count; i++)
        {
            getIDs[i] = noReleaseGoodsIDArray[i];
        }
        return getIDs;
    }
}
