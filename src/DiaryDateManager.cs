/*
 * Stores diary entries as file names in PlayerPrefs, one key per page and slot. SetUp only marks
 * the manager ready.
 */
using UnityEngine;

/// <summary>
/// 日記（撮った写真）のデータ
/// </summary>
public class DiaryDateManager : MonoBehaviour
{
    public static DiaryDateManager Instance;

    //1ページに書ける日記の数
    public int diaryNum = 30;

    public bool FinSetUp { get; protected set; }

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
        FinSetUp = true;
    }

    private string GetKey(int page, int id)
    {
        // For example page 0, slot 5 gives the key Diary0_5.
        return "Diary" + page + "_" + id;
    }

    //空いている場所（いっぱいなら最後を上書きする）
    public int GetFreeSpace(int page)
    {
        // Returns the first empty slot; when all 30 are filled it returns 29.
        for (int i = 0; i < diaryNum; i++)
        {
            if (GetDiaryDate(page, i) == string.Empty)
            {
                return i;
            }
        }
        return diaryNum - 1;
    }

    public void SetDiaryDate(int page, int id, string fileName)
    {
        PlayerPrefs.SetString(GetKey(page, id), fileName);
        PlayerPrefs.Save();
    }

    public string GetDiaryDate(int page, int id)
    {
        // A missing key reads as empty, which GetFreeSpace treats as a free slot.
        return PlayerPrefs.GetString(GetKey(page, id), string.Empty);
    }
}
