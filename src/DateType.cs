// テキストデータ（CSV）の列番号

/// <summary>
/// 家具データの列
/// </summary>
public enum FurnitureDateType
{
    /// <summary>
    /// Values start at 0 in order, so ID is column 0 and ASSET_BUNDLE_NAME is column 8.
    /// </summary>
    ID,
    NAME,
    DEFAULT_IMAGE,
    SELECT_IMAGE,
    CHECK_IMAGE,
    SIZE,
    COST,
    STRDATE,
    ASSET_BUNDLE_NAME,
}

/// <summary>
/// グッズデータの列
/// </summary>
public enum GoodsDateType
{
    /// <summary>
    /// ID is column 0 and ASSET_BUNDLE_NAME is column 7.
    /// </summary>
    ID,
    GOODS_NAME,
    NEKO_NAME,
    TOY_ID,
    SELECT_IMAGE,
    CHECK_IMAGE,
    STRDATE,
    ASSET_BUNDLE_NAME,
}

/// <summary>
/// アイテムデータの列
/// </summary>
public enum ItemDateType
{
    /// <summary>
    /// ID is column 0 and STRDATE is column 7.
    /// </summary>
    ID,
    NAME,
    DEFAULT_IMAGE,
    SELECT_IMAGE,
    CHECK_IMAGE,
    COST,
    TIME,
    STRDATE,
}
