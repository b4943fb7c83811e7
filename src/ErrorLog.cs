/*
 * Shows one of the fixed error messages chosen by enum and destroys its own object when closed.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// エラーメッセージの表示
/// </summary>
public class ErrorLog : MonoBehaviour
{
    public enum ERRORLOG_TYPE
    {
        NOTENOUGH_STAMPCARD,
        NOTENOUGH_HP,
        NOTCONNECT,
        TIMEOUT,
    }

    /// <summary>
    /// Indexed by the enum's int value, so this order must match ERRORLOG_TYPE.
    /// </summary>
    private string[] message = {
        "スタンプカードが足りません",
        "ハートが足りません",
        "通信できませんでした",
        "読み込みに時間がかかっています\n通信環境の良い所でもう一度お試しください",
    };

    public Text text;

    public void SetString(ERRORLOG_TYPE type)
    {
        text.text = message[(int)type];
    }

    //閉じるボタン
    public void ButtonPush()
    {
        Destroy(this.gameObject);
    }
}
