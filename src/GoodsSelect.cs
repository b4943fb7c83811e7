/// <summary>
/// 選んだグッズの種類
/// </summary>
public class GoodsSelect
{
    public enum GOODS_TYPE
    {
        NORMAL,
        FURNITURE,
    }
}
