/*
 * Places a custom-size banner ad through the AdfurikunUtility component found in the scene, and
 * shows or hides it as this object changes state. Start looks up the object named
 * "AdfurikunUtility". If it is found, Start registers the banner at a position scaled from a
 * 720x1080 layout and shows it. After that, banner index 0 is hidden whenever a fade is running
 * and when this object is disabled or destroyed, and shown again when the fade ends or it is
 * re-enabled. If the utility object is missing, adfurikun stays null and every later call does
 * nothing.
 */
using UnityEngine;

// アドフリくんを管理するクラス
public class AdfurikunManager : MonoBehaviour
{  
    // 対象の解像度
    const float targetScreenWidth = 720.0f;
    /// <summary>
    /// The reference resolution that adOffsetPos is authored against. GetAdPos scales the offset by
    /// the ratio of the real screen size to these values.
    /// </summary>
    const float targetScreenHeight = 1080.0f;

    AdfurikunUtility adfurikun;  // アドフリくんのユーティリティスクリプトのインスタンス
    bool hiddenByFade;  // フェードでバナーを隠したかどうか

    // アンドロイドのAppID
    [SerializeField]
    string _androidAppID = string.Empty;
    public string androidAppID{
        get {
            return _androidAppID;
        }
    }

    // アンドロイドの表示タイプ
    [SerializeField]
    AdfurikunBannerAd.AndroidTransition _transrationType;
    public AdfurikunBannerAd.AndroidTransition transrationType{
        get {
            return _transrationType;
        }
    }

    // オフセット位置（当たり判定位置）
    [SerializeField]
    Vector2 _adOffsetPos;
    public Vector2 adOffsetPos{
        get {
            return _adOffsetPos;
        }
    }

    // 広告のサイズ
    [SerializeField]
    Vector2 _adSize;
    public Vector2 adSize{
        get {
            return _adSize;
        }
    }

    // ----------------------------------------------------------------

    void Start()
    {
        // ユーティリティスクリプトを持つオブジェクトを探す
        GameObject adfurikunUtilityObj = GameObject.Find("AdfurikunUtility");
        // Without the utility object the banner is never registered, and the null checks in the
        // other methods turn them into no-ops.
        if(adfurikunUtilityObj == null){
            return;
        }

        // アドフリくんのユーティリティスクリプトを取得をする
        adfurikun = adfurikunUtilityObj.GetComponent<AdfurikunUtility>();

        // 広告の初期化
        InitAd();
    }

	// Update is called once per frame
	void Update ()
    {
        if(adfurikun == null){
            return;
        }

        // シーン遷移が始まったとき
        if(FadeManager.Instance.IsFadeing){
            // バナーを非表示にする
            HideBannerAd(0);
            hiddenByFade = true;
        }
        // フェードが終わったとき
        else if(hiddenByFade){
            // バナーを表示する
            ShowBannerAd(0);
            hiddenByFade = false;
        }
	}

    void OnDestroy()
    {
        if(adfurikun != null){
            // バナーを非表示にする
            HideBannerAd(0);
        }
    }

    void OnDisable()
    {
        if(adfurikun != null){
            // バナーを非表示にする
            HideBannerAd(0);
        }
    }

    void OnEnable()
    {
        // On first activation OnEnable runs before Start, while adfurikun is still null, so the
        // first show comes from InitAd instead.
        if(adfurikun != null){
            // バナーを表示する
            ShowBannerAd(0);
        }
    }

    // ----------------------------------------------------------------

    /// <summary>
    /// 広告の準備
    /// </summary>
    void InitAd()
    {
        // 広告を表示する
        Vector2 adPos = GetAdPos(adOffsetPos);
        // The position passed is the scaled screen point from GetAdPos, while adSize is passed as
        // authored, without scaling.
        adfurikun.addCustomSizeAd(androidAppID, adPos.x, adPos.y, adSize.x, adSize.y, transrationType, false);
        ShowBannerAd(0);
    }

    /// <summary>
    /// バナー広告を表示する
    /// </summary>
    /// <param name="index">Index.</param>
    void ShowBannerAd(int index)
    {
        // 事前チェック
        if(adfurikun == null){
            return;
        }

        adfurikun.showBannerAd(index);
    }

    /// <summary>
    /// バナー広告を非表示にする
    /// </summary>
    /// <param name="index">Index.</param>
    void HideBannerAd(int index)
    {
        // 事前チェック
        if(adfurikun == null){
            return;
        }

        adfurikun.hideBannerAd(index);
    }

    /// <summary>
    /// Starts from the screen centre and adds the scaled offset. Example: on a 1440x2160 screen
    /// with a full-size main camera rect, both scales are 2, so an offset of (0, -400) gives (720,
    /// 1080) + (0, -800) = (720, 280).
    /// </summary>
    Vector2 GetAdPos(Vector2 offset)
    {
        // 画面中央を基準に計算する
        Vector2 adPos = new Vector2(Screen.width*0.5f, Screen.height*0.5f);

        // 対象デバイスと実行デバイスの比を求める
        float scaleW = Screen.width / targetScreenWidth;
        float scaleH = Screen.height / targetScreenHeight;

        // アスペクト比のズレから補正値を求める
        adPos.x += offset.x * scaleW * Camera.main.rect.width;
        adPos.y += offset.y * scaleH * Camera.main.rect.height;

        return adPos;
    }
}
