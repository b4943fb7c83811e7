/*
 * Holds one furniture row: the FurnitureDateType columns as properties, plus the IsUseFlag and
 * IsReleaseFlag flags.
 */
using UnityEngine;

/// <summary>
/// 家具のデータ
/// </summary>
public class FurnitureDate
{
    public int ID { get; set; }
    public string FurnitureName { get; set; }
    public string DefaultSpriteName { get; set; }
    public string SelectSpriteName { get; set; }
    public string CheckSpriteName { get; set; }
    public FurnitureSize.FURNITURE_SIZE Size { get; set; }
    public int Cost { get; set; }
    public string StrDate { get; set; }
    public string AssetBundleName { get; set; }
    public bool IsUseFlag { get; set; }
    public bool IsReleaseFlag { get; set; }
}
