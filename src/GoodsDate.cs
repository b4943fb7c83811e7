/*
 * Holds one row of the goods table: its ID, two names, the linked toy ID, sprite and bundle names,
 * a text field, and the unlocked and in-use flags. Each public property only reads and writes a
 * private auto-property, and GoodsDateManager fills them from the table and from PlayerPrefs.
 */
using UnityEngine;

/// <summary>
/// グッズのデータ
/// </summary>
public class GoodsDate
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

    private string goodsName { get; set; }
    public string GoodsName {
        get {
            return this.goodsName;
        }

        set {
            this.goodsName = value;
        }
    }

    /// <summary>
    /// Filled from the NEKO_NAME column of the table.
    /// </summary>
    private string goodsUserName { get; set; }
    public string GoodsUserName {
        get {
            return this.goodsUserName;
        }

        set {
            this.goodsUserName = value;
        }
    }

    /// <summary>
    /// Parsed as an integer from the TOY_ID column; read back through GoodsDateManager.GetToyID.
    /// </summary>
    private int toyID { get; set; }
    public int ToyID {
        get {
            return this.toyID;
        }

        set {
            this.toyID = value;
        }
    }

    private string selectSpriteName { get; set; }
    public string SelectSpriteName {
        get {
            return this.selectSpriteName;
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

    private bool isReleaseFlag { get; set; }
    public bool IsReleaseFlag {
        get {
            return this.isReleaseFlag;
        }

        set {
            this.isReleaseFlag = value;
        }
    }

    private bool isUseFlag { get; set; }
    public bool IsUseFlag {
        get {
            return this.isUseFlag;
        }

        set {
            this.isUseFlag = value;
        }
    }

    private string assetBundleName { get; set; }
    public string AssetBundleName {
        get {
            return this.assetBundleName;
        }

        set {
            this.assetBundleName = value;
        }
    }

    private string strdate { get; set; }
    public string StrDate {
        get {
            return this.strdate;
        }

        set {
            this.strdate = value;
        }
    }
}
