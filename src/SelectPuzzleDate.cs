/*
 * Holds the selected puzzle ID in a single instance that survives scene loads; ClearPuzzleCheck
 * reads it and destroys its object after a clear.
 */
using UnityEngine;
public class SelectPuzzleDate : MonoBehaviour
{
    // シングルトンのインスタンス
    public static SelectPuzzleDate Instance;
    // このコンポーネントがアタッチされたゲームオブジェクト
    public GameObject setObj;

    private int puzzleID { get; set; }
    
    /// <summary>
    /// プロパティで定義したpuzzleIDのアクセス
    /// </summary>
    public int PuzzleID
    {
        get
        {
            return puzzleID;
        }
        set
        {
            puzzleID = value;
        }
    }


    /// <summary>
    /// アウェイク
    /// </summary>
    void Awake()
    {
        if (Instance != null)
        {
     
            // A newer instance replaces the old one: the previous object is destroyed and this one
            // becomes Instance.
            Destroy(Instance.setObj);
        }

        // シングルトンのインスタンスにこのコンポーネントをセット
        Instance = this;
        // このコンポーネントがアタッチされたゲームオブジェクトを変数に代入
        setObj = gameObject;

        DontDestroyOnLoad(gameObject);
    }
}
