/*
 * Changes scenes as a singleton that survives scene changes. The two-argument LoadLevel fades
 * through FadeManager. The three-argument one first waits for a bundle and then does the same.
 * FadeManager calls MoveScene at full black, and MoveScene records the scene being left before
 * loading the new one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// シーン遷移の管理
/// シーン移行でも破棄されないシングルトン
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    //シーンのアセットバンドルを読み込み中かどうか
    private bool isLoadingBundle = false;

    //今のシーン（読み込まれた時点で新しいシーンの名前になる）
    public string NowSceneName
    {
        // Reads Unity's loaded level name, so it changes as soon as the new scene is loaded.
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
    /// 移動中で受け付けられなかった時はfalse
    /// </summary>
    public bool LoadLevel(string assetBundleName, string scene, float fadeTime)
    {
        // Refuses while a bundle wait or a fade is running, returning false so the caller can
        // react.
        if (isLoadingBundle || FadeManager.Instance.IsFadeing)
        {
            return false;
        }
        StartCoroutine(LoadBundleAndLevel(assetBundleName, scene, fadeTime));
        return true;
    }

    private IEnumerator LoadBundleAndLevel(string assetBundleName, string scene, float fadeTime)
    {
        isLoadingBundle = true;
        yield return StartCoroutine(AssetManager.instance.WaitForBundle(assetBundleName));
        isLoadingBundle = false;
        // FadeManager may still ignore this if a fade-out started during the wait.
        LoadLevel(scene, fadeTime);
    }

    /// <summary>
    /// すぐにシーンを移動する
    /// </summary>
    public void MoveScene(string scene)
    {
        // Recorded before loading because NowSceneName changes once the scene loads; going from
        // Title to Init leaves BeforeSceneName as Title.
        BeforeSceneName = NowSceneName;
        SceneManager.LoadScene(scene);
    }
}
