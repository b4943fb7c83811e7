/*
 * Loads the item table from the "datetext" bundle into ItemDate rows and restores each owned count
 * from the PlayerPrefs key "ITEM" + ID + "NUMBER". Count changes go through AddNumber on the row
 * and are saved at once. Other getters take an item ID, find its row by linear search and return
 * one field; the sprite getters return names, not loaded sprites. SetUp must run before any of
 * them.
 */
using UnityEngine;
using System;

/// <summary>
/// アイテムのデータの保存
/// </summary>
public class ItemDateManager : MonoBehaviour
{

    public static ItemDateManager Instance;
    public GameObject itemDateObj;
    public int itemNum;
    public string dateText;
    private ItemDate[] itemDate;
    //初期化が終わったかどうかのフラグ
    public bool FinSetUp { get; protected set; }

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
    /// これが初期化となります。
    /// </summary>
    public void SetUp()
    {
        // Loads and splits the table inline, splitting only on CRLF like the other managers.
        TextAsset LoadFile = AssetManager.instance.GetAssetFromBundle("datetext", "ItemDateParameter") as TextAsset;
        string alltext = LoadFile.text;
        string[] strDate = alltext.Split(new string[] { "\r\n" }, System.StringSplitOptions.None);

        // For example, a header, 3 rows and a trailing line break give 5 strings, so itemNum is 3.
        itemNum = strDate.Length - 1 - 1;//・最後が\0 ・最初の行は、変数名

        InitItemDate();
        SetAllItemDate(strDate);
        this.FinSetUp = true;
    }

    private void InitItemDate()
    {
        itemDate = new ItemDate[itemNum];

        for (int i = 0; i < itemNum; i++)
        {
            //new用意しておく
            itemDate[i] = new ItemDate();
        }
    }

    private void SetAllItemDate(string[] strDate)
    {
        for (int i = 0; i < itemNum; i++)
        {
            // Entry i is read from line i + 1, past the header; int.Parse throws on a non-number
            // in ID, COST or TIME.
            string[] columnString = strDate[i + 1].Split(',');
            ItemDate itemDate = this.itemDate[i];

            itemDate.ID = int.Parse(columnString[(int)ItemDateType.ID]);
            itemDate.ItemName = columnString[(int)ItemDateType.NAME];
            itemDate.DefaultSpriteName = columnString[(int)ItemDateType.DEFAULT_IMAGE];
            itemDate.SelectSpriteName = columnString[(int)ItemDateType.SELECT_IMAGE];
            itemDate.CheckSpriteName = columnString[(int)ItemDateType.CHECK_IMAGE];
            itemDate.Cost = int.Parse(columnString[(int)ItemDateType.COST]);
            itemDate.timer =int.Parse( columnString[(int)ItemDateType.TIME]);
            itemDate.StrDate = columnString[(int)ItemDateType.STRDATE];

            // For example, ID 4 reads "ITEM4NUMBER"; a key never saved gives a count of 0.
            int number = UnityEngine.PlayerPrefs.GetInt("ITEM" + itemDate.ID + "NUMBER", 0);
            itemDate.SetNumber(number);
        }

    }

    public int GetAllItemNum()
    {
        return this.itemNum;
    }
    public int GetID(int index)
    {
        ItemDate itemDate = this.itemDate[index];
        return itemDate.ID;
    }
    /// <summary>
    /// Returns the stored sprite name only; loading the sprite is left to the caller.
    /// </summary>
    public string GetDefaultSpriteName(int ID)
    {
        int arrayIndex = this.GetArrayIndexForID(ID);

        ItemDate itemDate = this.itemDate[arrayIndex];
        return itemDate.DefaultSpriteName;
    }

    public string GetSelectSpriteName(int ID)
    {
        int arrayIndex = this.GetArrayIndexForID(ID);

        ItemDate itemDate = this.itemDate[arrayIndex];
        return itemDate.SelectSpriteName;
    }

    public string GetCheckSpriteName(int ID)
    {
        int arrayIndex = this.GetArrayIndexForID(ID);
        ItemDate itemDate = this.itemDate[arrayIndex];
        return itemDate.CheckSpriteName;
    }

    /// <summary>
    /// Returns the in-memory count, which matches PlayerPrefs after every change made through this
    /// manager.
    /// </summary>
    public int GetItemNumberOfPossession(int ID)
    {
        int arrayIndex = this.GetArrayIndexForID(ID);

        ItemDate itemDate = this.itemDate[arrayIndex];
        return itemDate.Number;
    }

    //個数増やす
    public void AddItemNumberOfPossession(int ID, int addNum)
    {
        int arrayIndex = this.GetArrayIndexForID(ID);

        ItemDate itemDate = this.itemDate[arrayIndex];
        itemDate.AddNumber(addNum);

        // Saves the new total, not the amount added, then flushes PlayerPrefs so the count
        // survives a restart.
        UnityEngine.PlayerPrefs.SetInt("ITEM" + itemDate.ID + "NUMBER", itemDate.Number);//セーブ
        UnityEngine.PlayerPrefs.Save();

    }

    //個数減らす
    public void SubItemNumberOfPossession(int ID, int subNum)
    {
        int arrayIndex = this.GetArrayIndexForID(ID);
        ItemDate itemDate = this.itemDate[arrayIndex];
        itemDate.AddNumber(-subNum);

        UnityEngine.PlayerPrefs.SetInt("ITEM" + itemDate.ID + "NUMBER", itemDate.Number);//セーブ
        UnityEngine.PlayerPrefs.Save();

    }


    public int GetCost(int ID)
    {
        int arrayIndex = this.GetArrayIndexForID(ID);


        ItemDate itemDate = this.itemDate[arrayIndex];
        return itemDate.Cost;
    }

    public int GetTimer(int ID)
    {
        int arrayIndex = this.GetArrayIndexForID(ID);

        ItemDate itemDate = this.itemDate[arrayIndex];
        return itemDate.timer;
    }

    public string GetStrDate(int ID)
    {
        int arrayIndex = this.GetArrayIndexForID(ID);

        ItemDate itemDate = this.itemDate[arrayIndex];
        return itemDate.StrDate;
    }

    /// <summary>
    /// Searches the whole array and returns the first match, or -1 for an unknown ID, which makes
    /// the callers' array access throw.
    /// </summary>
    private int GetArrayIndexForID(int ID)
    {
        int arrayIndex = -1;
        for (int i = 0; i < this.itemDate.Length; i++)
        {
            if (this.itemDate[i].ID == ID)
            {
                arrayIndex = i;
                break;
            }
        }

        return arrayIndex;
    }
    /// <summary>
    /// Returns every item ID in table order, one entry per row, with no filtering by owned count.
    /// </summary>
    public int[] GetItemIDArray()
    {
        int[] getID = new int[itemDate.Length];
        for (int i = 0; i < itemDate.Length; i++)
        {
            getID[i] = this.GetID(i);
        }
        return getID;
    }

}
