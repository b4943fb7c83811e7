/*
 * Exchanges the premium currency for hearts or stamp cards. Start makes the first instance
 * persistent and registers every TradeData found under it by its itemName; later copies destroy
 * themselves. TradeItem looks up the item, picks the confirmation type from its category, and
 * hands the cost, image and TradeItemCallback to UseDonyatsubouChecker. The item name is held in
 * tradeItemName until the checker invokes the callback. The callback then grants the items, plays
 * the sound and clears the name. A second TradeItem before that replaces the held name.
 */
using UnityEngine;
using System.Collections.Generic;

// どにゃつぼうを管理するクラス
public class DonyatsubouTrader : MonoBehaviour
{
    private static DonyatsubouTrader instance;

    // 交換アイテムを検索するリスト
    // key：アイテム名, value：交換データ
    private Dictionary<string, TradeData> tradeDataList;

    // 交換した時に流れる効果音
    public AudioClip tradeSe;

    // 交換するアイテム名
    string tradeItemName = string.Empty;


    /*----------------------------------------------------------------------

     プロパティ

    -----------------------------------------------------------------------*/
    public static DonyatsubouTrader Instance
    {
        get{
            return instance;
        }
    }

    void Start()
    {
        if(instance == null){
            instance = this;

            // シーン遷移しても自身を消さない
            DontDestroyOnLoad(gameObject);

            // リストを作成する
            tradeDataList = new Dictionary<string, TradeData>();

            // どにゃつぼうを交換するアイテムを登録する
            TradeData[] tradeDataArray = GetComponentsInChildren<TradeData>();
            // GetComponentsInChildren also includes this object's own components, and by default
            // only active ones.
            foreach(TradeData tradeData in tradeDataArray){
                RegisterTradeItem(tradeData.itemName, tradeData);
            }
        }
        else{
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// どにゃつぼうを交換する
    /// </summary>
    /// <param name="itemName">Item name.</param>
    public void TradeItem(string itemName)
    {
        // アイテムが何も登録されていないとき
        if(tradeDataList.Count == 0){
            Debug.Log("アイテムが何も登録されていません");
            return;
        }

        if(tradeDataList.ContainsKey(itemName) == false){
            Debug.Log("指定したアイテムは登録されていません");
            return;
        }

        TradeData tradeData = tradeDataList[itemName];

        // どにゃつぼうを使用するときの
        // サイズコントロールのタイプを取得する
        UseDonyatsubouChecker.UseType useType = UseDonyatsubouChecker.UseType.NoUse;
        switch(tradeData.category){
            // ハートを交換する
            case TradeData.TradeItemCategory.Heart:
                useType = UseDonyatsubouChecker.UseType.TradeHeart;
            break;
            
            // スタンプカードを交換する
            case TradeData.TradeItemCategory.StampCard:
                useType = UseDonyatsubouChecker.UseType.TradeStampCard;
            break;
        }

        // Stored before the check screen opens, because the callback receives no arguments.
        tradeItemName = itemName;

        // どにゃつぼうを使用するかの確認画面をだす
        UseDonyatsubouChecker.CheckToUseDonyatsubou(
            useType,
            tradeData.donyatsubouNum,
            tradeData.contentImage,
            TradeItemCallback
        );
    }

    /// <summary>
    /// 交換できるときのコールバック
    /// </summary>
    private void TradeItemCallback()
    {
        TradeData tradeData = tradeDataList[tradeItemName];

        string logText = string.Empty;
        switch(tradeData.category){
            // ハートと交換する
            case TradeData.TradeItemCategory.Heart:
                // Example: for a heart TradeData with donyatsubouNum 5 and giveItemNum 3, the
                // player gets 3 hearts and the log names both counts. The currency count is not
                // changed here.
                PlayerDateManager.Instance.AddHeart(tradeData.giveItemNum);
                AudioManager.Instance.Play(tradeSe, false);
                logText = "どにゃつぼう" + tradeData.donyatsubouNum + "個とハート("
                    + tradeData.itemName + ")" + tradeData.giveItemNum + "個を交換しました";
                break;

            // スタンプカードと交換する
            case TradeData.TradeItemCategory.StampCard:
                StampDateManager.Instance.AddStampCard(tradeData.giveItemNum);
                AudioManager.Instance.Play(tradeSe, false);

                logText = "どにゃつぼう" + tradeData.donyatsubouNum + "個とスタンプカード("
                    + tradeData.itemName + ")" + tradeData.giveItemNum + "個を交換しました";
                break;

            // NoCategory grants nothing and plays no sound; it only logs.
            case TradeData.TradeItemCategory.NoCategory:
                logText = "アイテムカテゴリが設定されていません";
                break;
        }

        Debug.Log(logText);
        tradeItemName = string.Empty;
    }

    /// <summary>
    /// どにゃつぼうを交換するアイテムを登録する
    /// </summary>
    public void RegisterTradeItem(string itemName, TradeData tradeData)
    {
        // A duplicate item name throws ArgumentException.
        tradeDataList.Add(itemName, tradeData);
    }
}
