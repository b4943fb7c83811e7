/*
 * Counts stamps on the current card (1 to 6) and the number of filled cards, loading both from
 * PlayerPrefs in SetUp and saving them after each change.
 */
using UnityEngine;

public class StampDateManager : MonoBehaviour {

    /// <summary>
    /// シングルトン
    /// </summary>
    public static StampDateManager Instance;

    private int stampCardNum;
    private int stampNum;

    //プロパティ-----------

    public bool FinSetUp
    {
        get;
        protected set;
    }

    void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(gameObject);

        FinSetUp = false;
    }

    /// <summary>
    /// データの読み込み&初期化
    /// </summary>
    public void SetUp()
    {
        stampCardNum = 0;
        stampNum = 0;

        LoadDate();

        FinSetUp = true;
    }

    private void LoadDate()
    {
        stampNum = PlayerPrefs.GetInt("STAMPNUM", 0);
        stampCardNum = PlayerPrefs.GetInt("CARDNUM", 0);
    }

    private void SaveDate()
    {
        PlayerPrefs.SetInt("STAMPNUM", stampNum);
        PlayerPrefs.SetInt("CARDNUM", stampCardNum);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// スタンプ数を足す
    /// </summary>
    public void AddStamp()
    {
        stampNum++;
        // The sixth stamp completes a card and adds one to the card count, and the next stamp
        // wraps to 1. Example: 5 to 6 adds a card, then 6 goes to 7 and becomes 1.
        if(stampNum == 6) { stampCardNum++; }

        if (stampNum > 6)
        {
            stampNum = 1;
        }

        SaveDate();
    }

    /// <summary>
    /// スタンプカード数を足す
    /// </summary>
    public void AddStampCard(int add)
    {
        stampCardNum += add;

        if (stampCardNum > 999)
        {
            stampCardNum = 999;
        }

        SaveDate();
    }

    /// <summary>
    /// スタンプカード数を引く
    /// </summary>
    /// <param name="sub"></param>
    public void SubStampCard(int sub)
    {
        stampCardNum -= sub;
        // A full card resets to 0, so the next AddStamp starts a fresh card at 1.
        if (stampNum == 6) { stampNum = 0; }

        if (stampCardNum < 0)
        {
            // The card count is clamped at 0 after subtraction.
            stampCardNum = 0;
        }

        SaveDate();
    }

    /// <summary>
    /// スタンプ数を返す
    /// </summary>
    /// <returns></returns>
    public int GetStampNum()
    {
        return stampNum;
    }

    /// <summary>
    /// スタンプカード数を返す
    /// </summary>
    /// <returns></returns>
    public int GetCardNum()
    {
        return stampCardNum;
    }
}
