/*
 * Keeps the player's count of the premium currency and sells packs of it through in-app purchase.
 * The first instance survives scene loads. It loads the count from SaveManager, creates a
 * Purchaser over the currency assets and maps each pack by name; later copies destroy themselves.
 * Buy forwards a known pack to the Purchaser, and the success callback adds that pack's
 * currencyCount. Every change is written back at once. The count is saved again on quit and on
 * focus changes, except in the Start and Title scenes.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// どにゃつぼうを管理するクラス
/// </summary>
public class ChargeItemManager : MonoBehaviour
{  
    // appMediaKeyは他人にソースを見られるとその人によって使用される可能性があるので
    // コードを見えないようにしよう
    private const string appcMediaKeyForIOS = "YOUR_APPC_MEDIA_KEY";
    private const string donyatsubouID = "donyatsubou";
    /// <summary>
    /// Save key for the count, read and written through SaveManager with its third argument false.
    /// </summary>
    private const string chargeItemKey = "ChargeItem";

    private static ChargeItemManager instance;

    private Purchaser purchaser;                                                // アプリ内決入をするコンポーネントへの参照です。
    /// <summary>
    /// The setter and AddDonyatsubouCount accept any value. SaveChargeItem skips saving while the
    /// count is negative, so the stored value stays at the last non-negative count.
    /// </summary>
    private int donyatsuCount;                                                  // 所有しているどにゃつぼうの数
    private Dictionary<string, PurchasableCurrencyPack> currencyPackDic;     // アプリ内課金アイテムのリスト
    
    public int donyatsubouCount
    {  
        get {
            return donyatsuCount;
        } 

        // Routes through SetDonyatsubouCount so that every assignment is saved at once.
        set {
            SetDonyatsubouCount(value);
        }
    }

    public static ChargeItemManager Instance{
        get {
            return instance;
        }
    }

    /// <summary>
    /// Instance is assigned here in Start, so it is still null while other objects run their Awake.
    /// </summary>
    void Start()
    {
        if(instance == null){
            instance = this;

            DontDestroyOnLoad(gameObject);

            // どにゃつぼうの所有数をロードします
            InitDonyatsu();
        }
        else{
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// アプリ内課金を初期化する
    /// </summary>
    void InitDonyatsu()
    {
        // -1 marks a first launch with no saved value. The count then becomes 0 and is stored at
        // once.
        donyatsuCount = SaveManager.Instance.GetInt(chargeItemKey, -1, false);
        if(donyatsuCount == -1){
            donyatsuCount = 0;
            SaveManager.Instance.SetInt(chargeItemKey, donyatsuCount, false);
        }
        else{
            Debug.Log("どにゃつぼうが" + donyatsuCount + "こあります");
        }

        CurrenryAssets currencyAssets = new CurrenryAssets();
        purchaser = new Purchaser(currencyAssets);
        purchaser.Initialize();
        purchaser.callbackOnPurchaseSucceeded += CallbaekOnPurchaseSucceeded;
        purchaser.callbackOnPurchaseFailed += CallbaekOnPurchaseFailed;

        currencyPackDic = new Dictionary<string, PurchasableCurrencyPack>();
        foreach(PurchasableCurrencyPack pack in currencyAssets.purchasableCurrencyPack){
            // Pack names are the keys Buy looks up and the names matched on purchase success. A
            // repeated pack name would throw in Dictionary.Add.
            currencyPackDic.Add(pack.name, pack);
        }
    }

    /// <summary>
    /// アプリ内課金を実行する
    /// </summary>
    /// <param name="packName">Pack name.</param>
    public void Buy(string packName)
    {
        // アプリ内課金のアイテムを取得する
        PurchasableCurrencyPack pack = null;
        // An unknown pack name does nothing and logs nothing.
        if(currencyPackDic.TryGetValue(packName, out pack) == true){
            // アプリ内課金の処理をする
            purchaser.Buy(pack.name);
        }
    }
    
    /// <summary>
    /// 購入に成功したとき
    /// </summary>
    /// <param name="productName">Product name.</param>
    private void CallbaekOnPurchaseSucceeded(string productName)
    {
        // 課金したアイテムリストをから見つける
        PurchasableCurrencyPack foundCurrencyPack = null;
        // Currency is granted only for a product name found in the pack map. Example: buying a
        // pack with currencyCount 10 while holding 3 leaves 13, saved immediately.
        if(currencyPackDic.TryGetValue(productName, out foundCurrencyPack) == true){
            // どにゃつぼうの個数を更新する
            AddDonyatsubouCount(foundCurrencyPack.currencyCount);
            Debug.Log(productName + "を購入しました");
        }
    }

    /// <summary>
    /// 購入に失敗したとき
    /// </summary>
    /// <param name="productName">Product name.</param>
    void CallbaekOnPurchaseFailed(string productName)
    {
        Debug.LogError(productName + "の購入に失敗しました");
    }

    /// <summary>
    /// インスタンスを取得する
    /// </summary>
    /// <returns>The instance.</returns>
    public static ChargeItemManager GetInstance()
    {
        return instance;
    }

    /// <summary>
    /// どにゃつぼうの個数を設定する
    /// </summary>
    /// <param name="count">Count.</param>
    private void SetDonyatsubouCount(int count)
    {
        donyatsuCount = count;
        SaveChargeItem();
    }

    /// <summary>
    /// どにゃつぼうの個数を加算する
    /// </summary>
    /// <param name="count">Count.</param>
    public void AddDonyatsubouCount(int count)
    {
        donyatsuCount += count;
        SaveChargeItem();
    }

    /// <summary>
    /// どにゃつぼうの個数を返す
    /// </summary>
    /// <returns>The donyatsubou count.</returns>
    public int GetDonyatsubouCount()
    {
        return donyatsuCount;
    }

    /// <summary>
    /// チャージアイテムの数を保存する
    /// </summary>
    public void SaveChargeItem()
    {
        // どにゃつぼうの所持数を取得する
        int currentCount = GetDonyatsubouCount();
        // Negative counts are never written.
        if(currentCount < 0){
            return;
        }

        // 更新したチャージアイテムの情報を保存する
        SaveManager.Instance.SetInt(chargeItemKey, currentCount, false);
        // Flushes PlayerPrefs to disk right after the SaveManager write.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// アプリを終了するときに呼ばれる
    /// </summary>
    void OnApplicationQuit()
    {
        // トップ画面とスタート画面ではどにゃつぼうロードをしないのでセーブも呼ばれては困る
        // （ロードする呼ばれたときにはセーブはされていないので常に0個となる）
        if(Application.loadedLevelName == "Start" ||
            Application.loadedLevelName == "Title"){
            return;
        }

        SaveChargeItem();
    }

    /// <summary>
    /// アプリがフォーカスされたとき
    /// </summary>
    /// <param name="isFocus">If set to <c>true</c> is focus.</param>
    void OnApplicationFocus(bool isFocus)
    {
        // トップ画面とスタート画面ではどにゃつぼうロードをしないのでセーブも呼ばれては困る
        // （ロードする呼ばれたときにはセーブはされていないので常に0個となる）
        if(Application.loadedLevelName == "Start" ||
            Application.loadedLevelName == "Title"){
            return;
        }

        // Runs both when focus is gained and when it is lost, since isFocus is not checked.
        SaveChargeItem();
        Debug.Log("フォーカスだよー");
    }
}
