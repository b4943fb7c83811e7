/*
 * Shows error popups as a singleton that survives scene changes. CreateLog logs the error, then a
 * coroutine waits for the commonprefab bundle, instantiates its ErrorLogCanvas and sets the
 * message.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// エラー表示
/// シーン移行でも破棄されないシングルトン
/// </summary>
public class ErrorManager : MonoBehaviour
{
    public static ErrorManager Instance;

    void Awake()
    {
        if (Instance != null)
        {
            Destroy(this.gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(this.gameObject);
    }

    /// <summary>
    /// エラーログを表示する
    /// </summary>
    /// <param name="type">ErrorLog.ERRORLOG_TYPE の番号</param>
    public void CreateLog(int type)
    {
        // The int is cast to the enum so the log shows its name.
        Debug.LogError("エラー : " + (ErrorLog.ERRORLOG_TYPE)type);
        StartCoroutine(CreateLogCoroutine(type));
    }

    //エラーログのアセットバンドルを読み込んでから表示する
    private IEnumerator CreateLogCoroutine(int type)
    {
        // Waits, one frame at a time, until AssetManager has the bundle.
        yield return StartCoroutine(AssetManager.instance.WaitForBundle("commonprefab"));
        // as GameObject yields null if the asset is missing or of another type.
        GameObject canvasObj = AssetManager.instance.GetAssetFromBundle("commonprefab", "ErrorLogCanvas") as GameObject;
        GameObject canvas = Instantiate(canvasObj);
        canvas.GetComponent<ErrorLog>().SetString((ErrorLog.ERRORLOG_TYPE)type);
    }
}
