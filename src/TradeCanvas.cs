/*
 * Shows and hides the trade screens by toggling this object's direct children, looked up by name.
 * OpenTradeScreen activates the "Heart" or "StampCard" child together with "Cancel".
 * CloseTradeScreen hides every child and closes the confirmation screen, and it also runs on every
 * scene load.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Trade canvas.
/// </summary>
public class TradeCanvas : MonoBehaviour
{
    /// <summary>
    /// Built once in Start from direct children only. Two children with the same name would throw
    /// in Dictionary.Add, and children named "Heart", "StampCard" and "Cancel" must exist.
    /// </summary>
    Dictionary<string, GameObject> childList; // 子供のオブジェクトリスト
    bool isOpen;

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start ()
    {

        // 子オブジェクトを名前管理
        childList = new Dictionary<string, GameObject>();
        for(int i = 0; i < this.transform.childCount; ++i){
            Transform child = this.transform.GetChild (i);
            childList.Add (child.name, child.gameObject);
        }
    }

    /// <summary>
    /// Raises the level was loaded event.
    /// </summary>
    void OnLevelWasLoaded()
    {
        CloseTradeScreen ();
    }

    /// <summary>
    /// Raises the trade screen event.
    /// </summary>
    /// <param name="category">Category.</param>
    public void OpenTradeScreen(TradeData.TradeItemCategory category)
    {
        // カテゴリーの画面を開く
        switch(category){
            // NoCategory opens no category panel but still shows Cancel.
            case TradeData.TradeItemCategory.Heart:
                childList ["Heart"].SetActive (true);
                break;

            case TradeData.TradeItemCategory.StampCard:
                childList ["StampCard"].SetActive (true);
                break;
        }

        // キャンセルボタンを表示する
        childList ["Cancel"].SetActive (true);
        // CloseTradeScreen checks isOpen and skips everything, including the checker's
        // CloseCheckScreen, when nothing was opened.
        isOpen = true;
    }

    /// <summary>
    /// Closes the trade screen.
    /// </summary>
    public void CloseTradeScreen()
    {
        // 画面が開いていなかったら閉じる必要はない
        // 練習用シーンで交換する画面が表示された状態で
        // シーン遷移を行わないとこのメソッドが急遽とたうか
        // 遷移したシーンでどにゃつぼうのサイズが変更される
        if(isOpen == false){
            return;
        }

        // Hides every child, not only the panel that was opened.
        foreach(KeyValuePair<string, GameObject> obj in childList){
            obj.Value.SetActive (false);
        }

        isOpen = false;
        UseDonyatsubouChecker.Instance.CloseCheckScreen();
    }
}
