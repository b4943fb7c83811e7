/*
 * Inspector-set description of one tradable item: its category, the itemName it is registered
 * under, the currency cost, how many items it grants and the image passed to the confirmation
 * screen. DonyatsubouTrader collects these from its children.
 */
using UnityEngine;

/// <summary>
/// Trade data.
/// </summary>
public class TradeData : MonoBehaviour
{
    public enum TradeItemCategory
    {
        Heart = 0,
        StampCard,
        /// <summary>
        /// An entry left at this default category grants nothing when traded.
        /// </summary>
        NoCategory,
    };

    // どにゃつぼうを交換するアイテムカテゴリ
    [SerializeField]
    TradeItemCategory _category = TradeItemCategory.NoCategory;
    public TradeItemCategory category{ get{ return _category; } }

    // 交換するアイテム名
    [SerializeField]
    string _itemName = string.Empty;
    public string itemName{ get{ return _itemName; } }

    // 交換に必要などにゃつぼうの数
    [SerializeField]
    int _donyatsubouNum;
    public int donyatsubouNum{ get{ return _donyatsubouNum; } }

    // 交換してお得に貰えるアイテムの数（例：どにゃつぼう５個で);
    [SerializeField]
    int _giveItemNum;
    public int giveItemNum{ get{ return _giveItemNum; } }

    // 交換するアイテムの画像（ハートの画像とか）
    [SerializeField]
    Sprite _contentImage;
    public Sprite contentImage{ get{ return _contentImage; } }
}
