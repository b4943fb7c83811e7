/*
 * Loads asset bundles from a local folder and hands out their assets, as a singleton that survives
 * scene changes. LoadBundle starts at most one coroutine per bundle name. The finished bundle is
 * kept in a dictionary keyed by name. Callers yield on WaitForBundle and then use
 * GetAssetFromBundle or GetSpriteFromBundle. Start only checks that the folder exists and records
 * the result in loadManifestFlag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// アセットバンドルの読み込みと取り出し
/// シーン移行でも破棄されないシングルトン
/// </summary>
public class AssetManager : MonoBehaviour
{
    public static AssetManager instance;

    //アセットバンドルの置き場所
    public string assetBundleURL = "data/bundles";

    //マニフェスト（置き場所）の確認が終わったかどうか
    public bool loadManifestFlag { get; protected set; }

    /// <summary>
    /// bundles holds finished loads; loadingBundles holds names whose coroutine is still running;
    /// between them a name is loaded at most once.
    /// </summary>
    private Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();
    private List<string> loadingBundles = new List<string>();

    void Awake()
    {
        if (instance != null)
        {
            Destroy(this.gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(this.gameObject);
        loadManifestFlag = false;
    }

    void Start()
    {
        loadManifestFlag = Directory.Exists(assetBundleURL);
        if (!loadManifestFlag)
        {
            Debug.LogError("アセットバンドルの置き場所がありません : " + assetBundleURL);
        }
    }

    public void LoadBundle(string bundleName)
    {
        // A repeated request for a name that is loaded or still loading does nothing.
        if (bundles.ContainsKey(bundleName) || loadingBundles.Contains(bundleName))
        {
            return;
        }
        loadingBundles.Add(bundleName);
        StartCoroutine(LoadBundleCoroutine(bundleName));
    }

    private IEnumerator LoadBundleCoroutine(string bundleName)
    {
        // The file load is put off by one frame.
        yield return null;
        AssetBundle bundle = AssetBundle.LoadFromFile(Path.Combine(assetBundleURL, bundleName));
        // The name leaves the loading list whether or not the load worked, so a failed bundle can
        // be requested again.
        loadingBundles.Remove(bundleName);
        if (bundle == null)
        {
            Debug.LogError(bundleName + " を読み込めませんでした");
            yield break;
        }
        bundles[bundleName] = bundle;
    }

    public bool IsBundleLoaded(string bundleName)
    {
        return bundles.ContainsKey(bundleName);
    }

    //読み込みを始めて、読み込み終わるまで待つ
    public IEnumerator WaitForBundle(string bundleName)
    {
        LoadBundle(bundleName);
        // Ends only once the bundle is in the dictionary.
        while (!IsBundleLoaded(bundleName))
        {
            yield return null;
        }
    }

    public Object GetAssetFromBundle(string bundleName, string assetName)
    {
        AssetBundle bundle = GetLoadedBundle(bundleName);
        return bundle == null ? null : bundle.LoadAsset(assetName);
    }

    public Sprite GetSpriteFromBundle(string bundleName, string spriteName)
    {
        AssetBundle bundle = GetLoadedBundle(bundleName);
        return bundle == null ? null : bundle.LoadAsset<Sprite>(spriteName);
    }

    private AssetBundle GetLoadedBundle(string bundleName)
    {
        AssetBundle bundle;
        // A bundle that isn't loaded yet is logged and returned as null, so both getters return
        // null.
        if (!bundles.TryGetValue(bundleName, out bundle))
        {
            Debug.LogError(bundleName + " は読み込まれていません");
        }
        return bundle;
    }

    //読み込んだアセットバンドルを全て破棄する
    public void UnloadAllBundles()
    {
        foreach (AssetBundle bundle in bundles.Values)
        {
            // Unload(false) keeps assets already taken from the bundle; clearing the dictionary
            // makes the next LoadBundle read the file again.
            bundle.Unload(false);
        }
        bundles.Clear();
    }
}
