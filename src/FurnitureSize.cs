/// <summary>
/// 家具の大きさ（置ける場所の種類）
/// </summary>
public class FurnitureSize
{
    public enum FURNITURE_SIZE
    {
        /// <summary>
        /// NONE is 0, so an unset FURNITURE_SIZE is NONE.
        /// </summary>
        NONE,
        S,
        M,
        L,
        CHEST,
        MAT_S,
        MAT_M,
        MAT_L,
        WALL,
        SPECIAL,
    }
}
