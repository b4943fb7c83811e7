/*
 * Unloads all asset bundles once, on the next scene load after clearFlag is set, in a singleton
 * that survives scene changes.
 */
using UnityEngine;

/// <summary>
/// アセットバンドルのキャッシュ管理
/// シーン移行でも破棄されないシングルトン
/// </summary>
public class CacheManager : MonoBehaviour
{
    public static CacheManager Instance;

    //次のシーンでキャッシュを消すかどうか
    public bool clearFlag;

    void Awake()
    {
        if (Instance != null)
        {
            Destroy(this.gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(this.gameObject);
        clearFlag = false;
    }

    /// <summary>
    /// The flag is reset before clearing, so one request clears only once.
    /// </summary>
    void OnLevelWasLoaded()
    {
        if (clearFlag)
        {
            clearFlag = false;
            Clear();
        }
    }

    //キャッシュを消す（アセットバンドルは次に使う時に読み込み直す）
    public void Clear()
    {
        AssetManager.instance.UnloadAllBundles();
    }
}
