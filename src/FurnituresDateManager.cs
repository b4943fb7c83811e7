/*
 * Loads the furniture table from the "datetext" asset bundle into an array of FurnitureDate rows,
 * then overlays each row's in-use and unlocked flags from PlayerPrefs. SetUp must run before any
 * getter or setter, because the array is built there and FinSetUp only turns true at its end.
 * Public methods take a furniture ID, find its row with a linear search, and read or change it.
 * Setters also write the matching PlayerPrefs key and save at once. IsRoomMagnifyFlag tells
 * whether any furniture of size SPECIAL is in use; SetUp computes it and SetIsUsing sets it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using FURNITURE_SIZE = FurnitureSize.FURNITURE_SIZE;

/// <summary>
/// 家具のデータの保存
/// </summary>
public class FurnituresDateManager : MonoBehaviour
{
    /// <summary>
    /// Backing store for IsRoomMagnifyFlag; the protected setter keeps changes inside this class
    /// and subclasses.
    /// </summary>
    private bool isRoomMagnifyFlag { get; set; }
    /// <summary>
    /// The single live manager, assigned in Awake; other scripts reach the data only through it.
    /// </summary>
    public static FurnituresDateManager Instance;
    public GameObject furnitureDateObj;
    public int furnitureNum;
    public string dateText;
    private FurnitureDate[] furnituresDate;

    public bool IsRoomMagnifyFlag {
        get {
            return this.isRoomMagnifyFlag;
        }

        protected set {
            this.isRoomMagnifyFlag = value;
        }
    }

    //初期化が終わったかどうかのフラグ
    public bool FinSetUp { get; protected set; }

    /// <summary>
    /// Keeps one manager across scene loads: the first object becomes Instance and survives loads,
    /// and any later copy destroys its own GameObject so the data is not loaded twice.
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
    /// 初期化
    /// </summary>
    public void SetUp()
    {        
        string[] strDate = LoadDateFile();

        // The text starts with a header line and ends with a line break, so two split entries are
        // not data: "head\r\nA\r\nB\r\n" splits into 4 strings, which gives 2 furniture rows.
        furnitureNum = strDate.Length - 1 - 1;//・最後が\0 ・最初の行は、変数名        
        // The array must exist before SetAllFurnitureDate fills it, since that method writes into
        // existing entries.
        InitFurnituresDate();
        SetAllFurnitureDate(strDate);

        //特別な家具を使っているかどうかのチェック
        this.IsRoomMagnifyFlag = false;
        // Scans every row once; the flag becomes true if at least one SPECIAL piece has a saved
        // in-use flag, and stays false otherwise.
        for (int i = 0; i < furnitureNum; i++)
        {
            if (this.furnituresDate[i].Size == FURNITURE_SIZE.SPECIAL)
            {
                if (this.GetIsUsing(this.GetID(i)))
                    this.IsRoomMagnifyFlag = true;
            }
        }
        this.FinSetUp = true;
    }
    public bool flag;
    void Update()
    {
        flag = this.IsRoomMagnifyFlag;

    }

    private string[] LoadDateFile()
    {
        // The "as" cast gives null if the asset is not a TextAsset, and reading .text on the next
        // line would then throw.
        TextAsset LoadFile = AssetManager.instance.GetAssetFromBundle("datetext", "FurnituresDateParameter") as TextAsset;
        string alltext = LoadFile.text;
        // Lines are split only on CRLF, so a table saved with bare LF line breaks would come back
        // as a single entry.
        string[] strDate = alltext.Split(new string[] { "\r\n" }, System.StringSplitOptions.None);

        return strDate;
    }

    private void InitFurnituresDate()
    {
        furnituresDate = new FurnitureDate[furnitureNum];

        for (int i = 0; i < furnitureNum; i++)
        {
            //new用意しておく
            furnituresDate[i] = new FurnitureDate();
        }

    }
    private void SetAllFurnitureDate(string[] strDate)
    {
        for (int i = 0; i < furnitureNum; i++)
        {
            // Columns are picked by casting FurnitureDateType values to indexes; int.Parse throws
            // on a non-number in ID or COST, which ends SetUp before FinSetUp is set.
            string[] columnString = strDate[i + 1].Split(',');
            FurnitureDate furnitureDate = furnituresDate[i];

            furnitureDate.ID = int.Parse(columnString[(int)FurnitureDateType.ID]);
            furnitureDate.FurnitureName = columnString[(int)FurnitureDateType.NAME];
            furnitureDate.DefaultSpriteName = columnString[(int)FurnitureDateType.DEFAULT_IMAGE];
            furnitureDate.SelectSpriteName = columnString[(int)FurnitureDateType.SELECT_IMAGE];
            furnitureDate.CheckSpriteName = columnString[(int)FurnitureDateType.CHECK_IMAGE];
            furnitureDate.Size = this.LoadSize(columnString[(int)FurnitureDateType.SIZE]);
            furnitureDate.Cost = int.Parse(columnString[(int)FurnitureDateType.COST]);
            furnitureDate.StrDate = columnString[(int)FurnitureDateType.STRDATE];
            furnitureDate.AssetBundleName = columnString[(int)FurnitureDateType.ASSET_BUNDLE_NAME];

            // Keys join a prefix, the ID and a suffix: ID 12 uses "Furnirure12U" for in-use and
            // "Furnirure12R" for unlocked. A key never saved reads as 0, so new furniture starts
            // unused and locked; any non-zero value counts as true.
            int useFlag = UnityEngine.PlayerPrefs.GetInt("Furnirure" + furnitureDate.ID + "U", 0);
            if (useFlag == 0)//セーブしていなかったらfalse
            {
                furnitureDate.IsUseFlag = false;
            }
            else//セーブしていたら
            {
                furnitureDate.IsUseFlag = true;
            }


            int releaseFlag = UnityEngine.PlayerPrefs.GetInt("Furnirure" + furnitureDate.ID + "R", 0);
            if (releaseFlag == 0)//セーブしていなかったらfalse
            {
                furnitureDate.IsReleaseFlag = false;
            }
            else//セーブしていたら
            {
                furnitureDate.IsReleaseFlag = true;
            }
        }

    }

    /// <summary>
    /// Maps the SIZE column to the enum by exact, case-sensitive match; any other text, including
    /// an empty cell, becomes NONE.
    /// </summary>
    private FURNITURE_SIZE LoadSize(string str)
    {
        if (str == "S")
            return FURNITURE_SIZE.S;
        else if (str == "M")
            return FURNITURE_SIZE.M;
        else if (str == "L")
            return FURNITURE_SIZE.L;
        else if (str == "CHEST")
            return FURNITURE_SIZE.CHEST;
        else if (str == "MAT_S")
            return FURNITURE_SIZE.MAT_S;
        else if (str == "MAT_M")
            return FURNITURE_SIZE.MAT_M;
        else if (str == "MAT_L")
            return FURNITURE_SIZE.MAT_L;
        else if (str == "WALL")
            return FURNITURE_SIZE.WALL;
        else if (str == "SPECIAL")
            return FURNITURE_SIZE.SPECIAL;
        else
            return FURNITURE_SIZE.NONE;
    }


    public int GetAllFurnitureNum()
    {
        return furnitureNum;
    }

    /// <summary>
    /// Takes an array index, not an ID; the valid range is 0 to furnitureNum - 1.
    /// </summary>
    public int GetID(int index)
    {
        FurnitureDate furnitureDate = furnituresDate[index];
        return furnitureDate.ID;
    }
    /// <summary>
    /// Updates the row in memory and writes 1 or 0 to its "U" key, saving at once. For a SPECIAL
    /// piece the magnify flag follows the new in-use flag; apart from SetUp, this is the only place
    /// that changes it.
    /// </summary>
    public void SetIsUsing(int ID, bool flag)
    {
        int arrayIndex = this.GetArrayIndexForID(ID);

        FurnitureDate furnitureDate = furnituresDate[arrayIndex];
        furnitureDate.IsUseFlag = flag;

        if (flag)
            UnityEngine.PlayerPrefs.SetInt("Furnirure" + furnitureDate.ID + "U", 1);
        else
            UnityEngine.PlayerPrefs.SetInt("Furnirure" + furnitureDate.ID + "U", 0);

        UnityEngine.PlayerPrefs.Save();
        if (furnitureDate.Size == FURNITURE_SIZE.SPECIAL)
            this.IsRoomMagnifyFlag = flag;
    }

    public bool GetIsUsing(int ID)
    {
        int arrayIndex = this.GetArrayIndexForID(ID);

        FurnitureDate furnitureDate = furnituresDate[arrayIndex];
        return furnitureDate.IsUseFlag;
    }

    /// <summary>
    /// Returns a loaded Sprite: the row's bundle name and default sprite name
    /// are passed to AssetManager.
    /// </summary>
    public Sprite GetDefaultSprite(int ID)
    {
        int arrayIndex = this.GetArrayIndexForID(ID);

        FurnitureDate furnitureDate = furnituresDate[arrayIndex];
        return AssetManager.instance.GetSpriteFromBundle(furnitureDate.AssetBundleName, furnitureDate.DefaultSpriteName);
    }

    public Sprite GetSelectOffSprite(int ID)
    {
        int arrayIndex = this.GetArrayIndexForID(ID);

        FurnitureDate furnitureDate = furnituresDate[arrayIndex];
        return AssetManager.instance.GetSpriteFromBundle(furnitureDate.AssetBundleName, furnitureDate.SelectSpriteName);
    }

    public Sprite GetCheckSprite(int ID)
    {
        int arrayIndex = this.GetArrayIndexForID(ID);

        FurnitureDate furnitureDate = furnituresDate[arrayIndex];
        return AssetManager.instance.GetSpriteFromBundle(furnitureDate.AssetBundleName, furnitureDate.CheckSpriteName);
    }

    public FURNITURE_SIZE GetFurnitureSize(int ID)
    {
        int arrayIndex = this.GetArrayIndexForID(ID);

        FurnitureDate furnitureDate = furnituresDate[arrayIndex];
        return furnitureDate.Size;
    }
    public int GetCost(int ID)
    {
        int arrayIndex = this.GetArrayIndexForID(ID);

        FurnitureDate furnitureDate = furnituresDate[arrayIndex];
        return furnitureDate.Cost;
    }
    /// <summary>
    /// Same pattern as SetIsUsing but for the "R" key; it leaves the magnify flag alone.
    /// </summary>
    public void SetIsRelease(int ID, bool flag)
    {
        int arrayIndex = this.GetArrayIndexForID(ID);

        FurnitureDate furnitureDate = furnituresDate[arrayIndex];
        furnitureDate.IsReleaseFlag = flag;
        if (flag)
            UnityEngine.PlayerPrefs.SetInt("Furnirure" + furnitureDate.ID + "R", 1);
        else
            UnityEngine.PlayerPrefs.SetInt("Furnirure" + furnitureDate.ID + "R", 0);

        UnityEngine.PlayerPrefs.Save();
    }

    public bool GetIsRelease(int ID)
    {
        int arrayIndex = this.GetArrayIndexForID(ID);

        FurnitureDate furnitureDate = furnituresDate[arrayIndex];
        return furnitureDate.IsReleaseFlag;
    }

    public string GetStrDate(int ID)
    {
        int arrayIndex = this.GetArrayIndexForID(ID);

        FurnitureDate furnitureDate = furnituresDate[arrayIndex];
        return furnitureDate.StrDate;
    }
    /// <summary>
    /// Linear search in table order, so the first row with a matching ID wins. An ID not in the
    /// table returns -1, and every caller's array access then throws IndexOutOfRangeException.
    /// </summary>
    private int GetArrayIndexForID(int ID)
    {
        int arrayIndex = -1;
        for (int i = 0; i < furnitureNum; i++)
        {
            if (this.furnituresDate[i].ID == ID)
            {
                arrayIndex = i;
                break;
            }
        }

        return arrayIndex;
    }
    // 家具IDの配列を取得
    public List<int> GetFurnitureIDArray(FURNITURE_SIZE size = FURNITURE_SIZE.NONE)
    {
        // With the default NONE, every ID is returned in table order; any other size keeps only
        // rows whose stored size equals it.
        List<int> furnitureIDArray = new List<int>();

        for (int i = 0; i < this.furnituresDate.Length; i++)
        {
            if (size == FURNITURE_SIZE.NONE)
            {
                furnitureIDArray.Add(this.GetID(i));
            }
            else
            {
                // Each case looks the row's size up again by its ID and compares it with the
                // requested size.
                switch (size)
                {
                    case FURNITURE_SIZE.S:
                        if ((this.GetFurnitureSize(this.GetID(i))) == FURNITURE_SIZE.S)
                        {
                            furnitureIDArray.Add(this.GetID(i));
                        }
                        break;
                    case FURNITURE_SIZE.M:
                        if ((this.GetFurnitureSize(this.GetID(i))) == FURNITURE_SIZE.M)
                        {
                            furnitureIDArray.Add(this.GetID(i));
                        }
                        break;
                    case FURNITURE_SIZE.L:
                        if ((this.GetFurnitureSize(this.GetID(i))) == FURNITURE_SIZE.L)
                        {
                            furnitureIDArray.Add(this.GetID(i));
                        }
                        break;
                    case FURNITURE_SIZE.MAT_S:
                        if ((this.GetFurnitureSize(this.GetID(i))) == FURNITURE_SIZE.MAT_S)
                        {
                            furnitureIDArray.Add(this.GetID(i));
                        }
                        break;
                    case FURNITURE_SIZE.MAT_M:
                        if ((this.GetFurnitureSize(this.GetID(i))) == FURNITURE_SIZE.MAT_M)
                        {
                            furnitureIDArray.Add(this.GetID(i));
                        }
                        break;
                    case FURNITURE_SIZE.MAT_L:
                        if ((this.GetFurnitureSize(this.GetID(i))) == FURNITURE_SIZE.MAT_L)
                        {
                            furnitureIDArray.Add(this.GetID(i));
                        }
                        break;
                    case FURNITURE_SIZE.CHEST:
                        if ((this.GetFurnitureSize(this.GetID(i))) == FURNITURE_SIZE.CHEST)
                        {
                            furnitureIDArray.Add(this.GetID(i));
                        }
                        break;
                    case FURNITURE_SIZE.WALL:
                        if ((this.GetFurnitureSize(this.GetID(i))) == FURNITURE_SIZE.WALL)
                        {
                            furnitureIDArray.Add(this.GetID(i));
                        }
                        break;
                    case FURNITURE_SIZE.SPECIAL:
                        if ((this.GetFurnitureSize(this.GetID(i))) == FURNITURE_SIZE.SPECIAL)
                        {
                            furnitureIDArray.Add(this.GetID(i));
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        return furnitureIDArray;
    }
    // 家具IDの配列を取得
    public List<int> GetReleaseFunituresID(FURNITURE_SIZE size = FURNITURE_SIZE.NONE)
    {
        // Same size filter as GetFurnitureIDArray, but it also keeps only unlocked rows; for
        // example, size M returns the IDs of M pieces whose "R" flag is true.
        List<int> furnitureIDArray = new List<int>();

        for (int i = 0; i < this.furnitureNum; i++)
        {
            if (size == FURNITURE_SIZE.NONE)
            {
                if (this.GetIsRelease(this.GetID(i)))
                {
                    furnitureIDArray.Add(this.GetID(i));
                }
            }
            else
            {
                if (this.GetFurnitureSize(this.GetID(i)) == size && this.GetIsRelease(this.GetID(i)))
                {
                    furnitureIDArray.Add(this.GetID(i));
                }
            }
        }

        return furnitureIDArray;
    }
}
