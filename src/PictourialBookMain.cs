/*
 * Shows the page whose name matches and, for the Diary page, fills the text from diary page 0 at
 * slot diaryID.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 図鑑（日記）の画面切り替え
/// </summary>
public class PictourialBookMain : MonoBehaviour
{
    public GameObject[] pageObj;    // 各画面（名前で切り替える）
    public Text diaryText;          // 日記の中身
    /// <summary>
    /// At -1 the key read is Diary0_-1, which gives an empty text unless it was set.
    /// </summary>
    public int diaryID = -1;

    public void MoveObject(string name)
    {
        foreach (GameObject obj in pageObj)
        {
            obj.SetActive(obj.name == name);
        }
        if (name == "Diary")
        {
            diaryText.text = DiaryDateManager.Instance.GetDiaryDate(0, diaryID);
        }
    }
}
