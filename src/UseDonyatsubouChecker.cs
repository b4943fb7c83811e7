/*
 * Keeps one confirmation dialog for spending donyatsubou that survives scene loads. A caller
 * passes a use type, a count, a sprite and an action to CheckToUseDonyatsubou, which compares the
 * count against ChargeItemManager's stock and opens either the matching panel or the not-enough
 * panel. Opening switches on one back image and one button, looked up by child name. Yes runs the
 * stored action, then deducts and saves the count. Yes, No and any scene load all end in
 * CloseCheckScreen, which hides every panel, clears the stored request and deactivates the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


/// <summary>
/// ドンにゃつぼ使用確認画面
/// </summary>
public class UseDonyatsubouChecker : MonoBehaviour
{
    public enum UseType
    {
        Continue,//コンティニューで使用
        TradeHeart,//ハートと交換で使用
        TradeStampCard,//スタンプカードと交換で使用
        ImpossibleToUse,//使用不可
        BuyDonyatsu, //ドンにゃつぼを買うとき
        NoUse//使っていない場合
    }

    /// <summary>
    /// Set by the first Awake; every static member goes through it, so the dialog must have woken
    /// before any of them is called.
    /// </summary>
    private static UseDonyatsubouChecker instance;
    private Canvas canvas;
    private System.Action callback;
    private int useNum;
    /// <summary>
    /// OpenCheckScreen looks children up by fixed names, so renaming a child under BackImage or
    /// Button in the scene throws KeyNotFoundException on opening.
    /// </summary>
    private Dictionary<string, GameObject> backImages;
    private Dictionary<string, GameObject> pushButtons;
    private SpriteRenderer contentImageSprite;
    /// <summary>
    /// Keeps the last opened type; CloseCheckScreen does not reset it.
    /// </summary>
    private UseType useType = UseType.NoUse;
    public AudioClip pushButtonSe;

    public static UseDonyatsubouChecker Instance { get { return instance; } }

    /// <summary>
    /// ドンにゃつぼを使用するか確認中か
    /// </summary>
    public static bool isChecking { get { return instance.gameObject.activeSelf; } }

    private void Awake()
    {
        // A second copy, for example from reloading the scene that holds the dialog, hides and
        // destroys itself so only the first survives and gets no messages.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
            canvas = GetComponent<Canvas>();

            backImages = new Dictionary<string, GameObject>();
            Transform objectTransform = transform.FindChild("BackImage");
            for (int i = 0; i < objectTransform.childCount; i++)
            {
                Transform child = objectTransform.GetChild(i);
                // Dictionary.Add throws if two children share a name.
                backImages.Add(child.name, child.gameObject);
            }

            pushButtons = new Dictionary<string, GameObject>();
            Transform buttonTransform = transform.FindChild("Button");
            for (int i = 0; i < buttonTransform.transform.childCount; i++)
            {
                Transform child = buttonTransform.GetChild(i);
                pushButtons.Add(child.name, child.gameObject);
            }

            contentImageSprite = transform.FindChild("ContentImage").GetComponent<SpriteRenderer>();

            // Starts hidden, so isChecking is false until a check opens the dialog.
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(false);
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// ドンにゃつぼを使用するかのチェック
    /// </summary>
    /// <param name="useType">使用方法</param>
    /// <param name="useNum">使用する個数</param>
    /// <param name="callback">使用する場合に実行する処理</param>
    public static void CheckToUseDonyatsubou(UseType useType, int useNum,Sprite sprite, System.Action callback)
    {
        if (useType == UseType.NoUse)
        {
            Debug.Log("使用方法を設定してください");
            return;
        }

        instance.gameObject.SetActive(true);
        int currentDonyatsubouNum = ChargeItemManager.GetInstance().donyatsubouCount;
        // With 3 held and useNum 5 the not-enough panel opens; with 0 held even a useNum of 0
        // opens it because of the second test.
        if (currentDonyatsubouNum < useNum || currentDonyatsubouNum <= 0)
        {
            // On this path useNum and callback are not stored and keep the values the last close
            // left (0 and null).
            instance.contentImageSprite.sprite = null;
            instance.OpenCheckScreen(UseType.ImpossibleToUse);
        }
        else
        {
            instance.OpenCheckScreen(useType);
            instance.contentImageSprite.sprite = sprite;
            instance.useNum = useNum;
            instance.callback = callback;
        }
    } 

    private void OnEnable()
    {
        // Points the persistent canvas at the current scene's main camera each time it is shown,
        // since the camera changes with every loaded scene.
        if (Camera.allCamerasCount > 0)
        {
            if (canvas == null)
                canvas = GetComponent<Canvas>();
 
            canvas.worldCamera = Camera.main;
        }
    }

    private void OnLevelWasLoaded()
    {
        CloseCheckScreen();
    }

    /// <summary>
    /// 確認画面を開く
    /// </summary>
    /// <param name="useType">使用方法</param>
    void OpenCheckScreen(UseType useType)
    {
        this.useType = useType;
        // Only the chosen pair is switched on. Earlier panels are already off because every close
        // hides them all. NoUse matches no case.
        switch (useType)
        {
            case UseType.Continue:
                backImages["Continue"].gameObject.SetActive(true);
                pushButtons["Use"].gameObject.SetActive(true);
                break;
            case UseType.TradeHeart:
                backImages["Heart"].gameObject.SetActive(true);
                pushButtons["Trade"].gameObject.SetActive(true);
                break;
            case UseType.TradeStampCard:
                backImages["Stamp"].gameObject.SetActive(true);
                pushButtons["Trade"].gameObject.SetActive(true);
                break;
            case UseType.ImpossibleToUse:
                backImages["NotEnoughDonyatsubou"].gameObject.SetActive(true);
                pushButtons["NotEnoughDonyatsubou"].gameObject.SetActive(true);
                break;
            case UseType.BuyDonyatsu:
                backImages["BuyDonyatsubou"].gameObject.SetActive(true);
                pushButtons["BuyDonyatsubou"].gameObject.SetActive(true);
                break;
        }
        
    }

    /// <summary>
    /// はい
    /// </summary>
    public void Yes()
    {
        // The action runs before the count is deducted and saved, so it still sees the unspent
        // stock.
        callback();
        // A negative amount subtracts, e.g. 5 held and useNum 2 leaves 3.
        ChargeItemManager.GetInstance().AddDonyatsubouCount(-useNum);
        ChargeItemManager.GetInstance().SaveChargeItem();
        CloseCheckScreen();
    }

    /// <summary>
    /// いいえ
    /// </summary>
    public void No()
    {
        CloseCheckScreen();
    }

    /// <summary>
    /// ドンにゃつぼ購入ボタン
    /// </summary>
    public void OpenPurchase()
    {
        ChargeItemManager.GetInstance().Buy("donayatubou");
    }

    /// <summary>
    /// ドンにゃつぼ購入確認ボタン
    /// </summary>
    public void OpenPurchaseCheck()
    {
        ChargeItemManager.GetInstance().Buy("donayatubou");
    }

    /// <summary>
    /// 確認画面を閉じる
    /// </summary>
    public void CloseCheckScreen()
    {
        // Cleared so nothing from this request carries into the next check.
        useNum = 0;
        callback = null;
        foreach (KeyValuePair<string, GameObject> pair in backImages)
        {
            pair.Value.SetActive(false);
        }
        foreach (KeyValuePair<string, GameObject> pair in pushButtons)
        {
            pair.Value.SetActive(false);
        }
        gameObject.SetActive(false);
    }

    public void PlayPushButtonSE()
    {
        AudioManager.Instance.Play(pushButtonSe, false);
    }
}
