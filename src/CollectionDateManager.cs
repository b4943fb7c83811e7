/*
 * Keeps the collection, whose entries follow NekoDateManager's cat order by index, and tracks
 * whether new entries were released. After SetUp it recounts released cats every frame. When the
 * count rises above the last stored count, it stores the new count and sets the persistent
 * new-release flag, which stays set until something clears it.
 */
using UnityEngine;

/// <summary>
/// 図鑑（コレクション）のデータ
/// 図鑑の項目はねこの順番と同じ。解放されたねこが図鑑に載る
/// </summary>
public class CollectionDateManager : MonoBehaviour
{
    public static CollectionDateManager Instance;

    //図鑑に載っている数（前回確認した時）
    private int releaseNum;

    public bool FinSetUp { get; protected set; }

    //新しく解放された項目があるかどうか
    public bool IsNewRelease
    {
        // Read from PlayerPrefs on every access, so it survives restarts.
        get { return PlayerPrefs.GetInt("COLLECTIONNEW", 0) == 1; }
        set
        {
            PlayerPrefs.SetInt("COLLECTIONNEW", value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }

    public int CollectionNum
    {
        get { return NekoDateManager.Instance.GetAllNekoNum(); }
    }

    void Awake()
    {
        if (Instance != null)
        {
            Destroy(this.gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(this.gameObject);
        FinSetUp = false;
    }

    public void SetUp()
    {
        // Counts of 0 mean every released cat counts as new on the first check.
        releaseNum = PlayerPrefs.GetInt("COLLECTIONRELEASENUM", 0);
        CheckNewRelease();
        FinSetUp = true;
    }

    void Update()
    {
        if (FinSetUp)
        {
            CheckNewRelease();
        }
    }

    //解放数が増えていたら新着にする
    private void CheckNewRelease()
    {
        int num = 0;
        // CollectionNum is read from NekoDateManager on each pass of the loop.
        for (int i = 0; i < CollectionNum; i++)
        {
            if (GetIsRelease(i))
            {
                num++;
            }
        }
        // Only a rise counts: stored 3 and now 4 stores 4 and sets the flag; a lower count leaves
        // releaseNum unchanged.
        if (num > releaseNum)
        {
            releaseNum = num;
            // Written without Save, but the IsNewRelease setter on the next line saves both keys.
            PlayerPrefs.SetInt("COLLECTIONRELEASENUM", releaseNum);
            IsNewRelease = true;
        }
    }

    public bool GetIsRelease(int index)
    {
        // The index is mapped to a cat ID before the flag is read.
        return NekoDateManager.Instance.GetIsReleaseFlag(NekoDateManager.Instance.GetNekoID(index));
    }

    //写真
    public Sprite GetSprite(int index)
    {
        return NekoDateManager.Instance.GetExplainPhoto(NekoDateManager.Instance.GetNekoID(index));
    }

    //ボタンの画像
    public Sprite GetSelectSprite(int index)
    {
        return NekoDateManager.Instance.GetSelectOffSprite(NekoDateManager.Instance.GetNekoID(index));
    }
}
