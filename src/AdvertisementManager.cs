/*
 * Wraps Unity Ads in a single persistent manager that initializes the SDK when online, shows
 * skippable or rewarded videos, and caps how many videos may be played. The first instance
 * survives scene loads and loads the play count from PlayerPrefs, and later copies destroy
 * themselves. OKToPlayMovie allows a play only when the rewarded placement is ready and the count
 * is under the cap. Callers raise the count with IncreaseCountOfPlayMovie and clear it with
 * ResetCountOfPlayMovie, and both write the count back at once.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System;

// 広告を表示するクラス
public class AdvertisementManager : MonoBehaviour
{  
    /// <summary>
    /// PlayerPrefs key that keeps the play count across launches.
    /// </summary>
    private const string keyOfCountOfPlayMovie = "CountOfPlayMovie";

    // インスタンス
    static AdvertisementManager instance;

    [SerializeField]
    int _maxCountOfPlayMovie = 3;

    public int maxCountOfPlayMovie{ get { return _maxCountOfPlayMovie; } }
    public int countOfPlayMovie{ get; private set; }

    public bool isInitializeSuccess{
        get {
            return Advertisement.isInitialized;
        }
    }

    // ----------------------------------------------------------------

    void Awake()
    {
        if(instance == null){
            instance = this;

            // すでにインスタンスがある場合は
            // これから作られたインスタンスをデストロイする
            DontDestroyOnLoad(gameObject);
            // Only the surviving instance loads the count, so a duplicate never replaces the
            // in-memory value.
            countOfPlayMovie = PlayerPrefs.GetInt(keyOfCountOfPlayMovie, 0);
        }
        else{
            Destroy(gameObject);
        }
    }

    void Start()
    {
        InitUnityAds();
    }

    // ----------------------------------------------------------------

    /// <summary>
    /// インスタンスを取得する
    /// </summary>
    /// <returns>The instance.</returns>
    public static AdvertisementManager GetInstance()
    {
        return instance;
    }

    /// <summary>
    /// 広告動画を再生する
    /// </summary>
    public void ShowAdvertisementMovie(Action<ShowResult> callback, bool canSkip)
    {
        ShowOptions options = new ShowOptions();
        // The callback receives the SDK's ShowResult. Showing a video does not change the play
        // count; that is left to the caller.
        options.resultCallback = callback;

        Debug.Log("動画を再生します");
        if(canSkip == true){
            Advertisement.Show(null, options);          // 再生ボタンスキップ無し
        }else{
            Advertisement.Show("rewardedVideo", options);   // 報酬付き再生ボタン
        }
    }

    /// <summary>
    /// 再生する準備ができているかを返す
    /// </summary>
    /// <returns><c>true</c>, if ready was ised, <c>false</c> otherwise.</returns>
    public bool IsReady(bool canSkip)
    {
        if(canSkip == true){
            return Advertisement.IsReady();         // 再生ボタンスキップ無し
        }else{
            return Advertisement.IsReady("rewardedVideo");  // 報酬付き再生ボタン
        }
    }

    public void InitUnityAds()
    {
        // With no network the SDK is not initialized and nothing here retries, so
        // isInitializeSuccess stays false until InitUnityAds is called again.
        if(Application.internetReachability == NetworkReachability.NotReachable){
            Debug.Log("ネットワークにつながっていません");
            return;

        }
           
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");     // Unity_Android
        Debug.Log("UnityAdsを初期化しました");
    }

    public void ResetCountOfPlayMovie()
    {
        countOfPlayMovie = 0;

        PlayerPrefs.SetInt(keyOfCountOfPlayMovie, countOfPlayMovie);
        PlayerPrefs.Save();
    }

    public bool OKToPlayMovie()
    {
        if(IsReady(false) == false){
            return false;
        }

        // Example: with the default cap of 3, counts 0, 1 and 2 allow a play and a count of 3
        // blocks it.
        return countOfPlayMovie < maxCountOfPlayMovie;
    }

    public void IncreaseCountOfPlayMovie()
    {
        countOfPlayMovie++;

        PlayerPrefs.SetInt(keyOfCountOfPlayMovie, countOfPlayMovie);
        PlayerPrefs.Save();
    }
}
