/*
 * Keeps the first and latest start-up dates and the app and asset bundle versions, comparing this
 * run's versions with the previous run's, in a singleton that survives scene changes. Awake does
 * all the work once: it reads the stored values from PlayerPrefs, keeps them as the Before values
 * and then overwrites them with the current ones.
 */
using UnityEngine;
using System;

/// <summary>
/// アプリの起動日とバージョン
/// シーン移行でも破棄されないシングルトン
/// </summary>
public class ApplicationStatus : MonoBehaviour
{
    public static ApplicationStatus Instance;

    //今のアセットバンドルのバージョン
    [SerializeField]
    private string assetBundleVertion = "1";

    public DateTime FirstApplictionStartUpDate { get; protected set; }
    public DateTime LatestApplictionStartUpDate { get; protected set; }
    public string ApplicationVertion { get; protected set; }
    public string AssetBundleVertion { get; protected set; }
    public string BeforeApplicationVertion { get; protected set; }
    public string BeforeAssetBundleVertion { get; protected set; }

    void Awake()
    {
        // A second instance, from a later scene holding the same object, destroys itself so the
        // first one stays.
        if (Instance != null)
        {
            Destroy(this.gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(this.gameObject);

        //起動日（初回起動日は一度だけ記録する）
        string now = DateTime.Now.ToString();
        // The time is formatted and parsed back, so it has the same precision as the value stored
        // in PlayerPrefs.
        LatestApplictionStartUpDate = DateTime.Parse(now);
        // On the first run the key is missing and now is used; the value is written back every
        // run.
        FirstApplictionStartUpDate = DateTime.Parse(PlayerPrefs.GetString("FirstStartUpDate", now));
        PlayerPrefs.SetString("FirstStartUpDate", FirstApplictionStartUpDate.ToString());

        //前回起動時のバージョンと今のバージョン
        ApplicationVertion = Application.version;
        AssetBundleVertion = assetBundleVertion;
        // On a first run the Before values equal the current ones, so no version change is seen.
        BeforeApplicationVertion = PlayerPrefs.GetString("ApplicationVertion", ApplicationVertion);
        BeforeAssetBundleVertion = PlayerPrefs.GetString("AssetBundleVertion", AssetBundleVertion);
        PlayerPrefs.SetString("ApplicationVertion", ApplicationVertion);
        PlayerPrefs.SetString("AssetBundleVertion", AssetBundleVertion);
        PlayerPrefs.Save();
    }
}
