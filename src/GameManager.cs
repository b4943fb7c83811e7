using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// シーン遷移の管理
/// シーン移行でも破棄されないシングルトン
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    //今のシーン（読み込まれた時点で新しいシーンの名前になる）
    public string NowSceneName
    {
        get { return Application.loadedLevelName; }
    }

    //ひとつ前のシーン
    public string BeforeSceneName { get; protected set; }

    void Awake()
    {
        if (Instance != null)
        {
            Destroy(this.gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(this.gameObject);

        BeforeSceneName = string.Empty;
    }

    /// <summary>
    /// フェードしてシーンを移動する
    /// </summary>
    public void LoadLevel(string scene, float fadeTime)
    {
        FadeManager.Instance.LoadLevel(scene, fadeTime);
    }

    /// <summary>
    /// シーンの入ったアセットバンドルを読み込んでから、フェードしてシーンを移動する
    /// 移動を始められなかった時はfalse
    /// </summary>
    public bool LoadLevel(string assetBundleName, string scene, float fadeTime)
    {
        if (FadeManager.Instance.IsFadeing)
        {
            return false;
        }
        if (!AssetManager.instance.IsBundleLoaded(assetBundleName))
        {
            AssetManager.instance.LoadBundle(assetBundleName);
            return false;
        }
        LoadLevel(scene, fadeTime);
        return true;
    }

    /// <summary>
    /// すぐにシーンを移動する
    /// </summary>
    public void MoveScene(string scene)
    {
        BeforeSceneName = NowSceneName;
        SceneManager.LoadScene(scene);
    }
}
