/*
 * Holds one row of the item table plus the player's owned count. Number can only be changed
 * through SetNumber and AddNumber, and both copy the result into the public Kosuu field, so the
 * two match after either call. ItemDateManager fills the table fields and loads the count from
 * PlayerPrefs.
 */
using UnityEngine;

/// <summary>
/// アイテムのデータ
/// </summary>
public class ItemDate
{
    private int id { get; set; }
    public int ID {
        get {
            return this.id;
        }

        set {
            this.id = value;
        }
    }

    private string itemName { get; set; }
    public string ItemName {
        get {
            return this.itemName;
        }

        set {
            this.itemName = value;
        }
    }

    private int cost { get; set; }
    public int Cost {
        get {
            return this.cost;
        }

        set {
            this.cost = value;
        }
    }

    private string defaultSpriteName { get; set; }
    public string DefaultSpriteName {
        get {
            return this.defaultSpriteName;
        }

        set {
            this.defaultSpriteName = value;
        }
    }

    private string selectSpriteName { get; set; }
    public string SelectSpriteName {
        get {
            return selectSpriteName;
        }

        set {
            this.selectSpriteName = value;
        }
    }

    private string checkSpriteName { get; set; }
    public string CheckSpriteName {
        get {
            return this.checkSpriteName;
        }

        set {
            this.checkSpriteName = value;
        }
    }

    /// <summary>
    /// Filled from the TIME column and read back through ItemDateManager.GetTimer.
    /// </summary>
    public int timer { get; set; }

    private string strdate { get; set; }
    public string StrDate {
        get {
            return this.strdate;
        }

        set {
            this.strdate = value;
        }
    }

    /// <summary>
    /// The owned count; its protected setter keeps outside changes going through SetNumber and
    /// AddNumber.
    /// </summary>
    private int number { get; set; }
    public int Number
    {
        get
        {
            return this.number;
        }

        protected set
        {
            this.number = value;
        }
    }
    /// <summary>
    /// A public field that outside code can write directly; only SetNumber and AddNumber keep it
    /// equal to Number.
    /// </summary>
    public int Kosuu;

    /// <summary>     
    /// アイテムの数を設定     
    /// </summary>     
    /// <param name="_number">アイテムの数</param>     
    public void SetNumber(int _number)
    {
        // Replaces the count outright; ItemDateManager uses it to restore the saved value.
        this.Number = _number;
        this.Kosuu = this.Number;
    }

    /// <summary>     
    /// アイテムの数を増やす。     
    /// </summary>     
    /// <param name="_addNum">加算する数</param>     
    public void AddNumber(int _addNum)
    {
        // A negative argument lowers the count, and no bound is applied: Number 3 with _addNum 2
        // becomes 5, and with -4 becomes -1.
        this.Number = this.Number + _addNum;
        this.Kosuu = this.Number;
    }
}
