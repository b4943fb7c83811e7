/*
 * Puzzle difficulty window: Open shows the chosen puzzle's image, and picking a difficulty closes
 * the window and opens PuzzleTitle's confirmation panel.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// パズル選択 難易度選択ウィンドウ管理クラス
/// 難易度ウィンドウ本体を管理している
/// </summary>
public class PuzzleDifficultyWindow : MonoBehaviour {

    public PuzzleTitle main;

    public Image puzzleImage;
    public Sprite[] puzzleSprite;

    // 選択したぱずるのIDを記録する 
    int puzzleID;

    void Awake()
    {
        Close();
    }

    /// <summary>
    /// 開く　パズルのIDによって表示する画像を設定する
    /// </summary>
    /// <param name="_puzzleID"></param>
    public void Open(int _puzzleID)
    {
        puzzleID = _puzzleID;
        // The puzzle ID indexes puzzleSprite directly, so IDs run from 0 to the array length minus
        // 1.
        puzzleImage.sprite = puzzleSprite[puzzleID];
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 難易度選択後の確認ウィンドウを開く
    /// </summary>
    /// <param name="difficulty"></param>
    public void MoveCheckWindow(PuzzleTitle.PUZZLE_DIFFICULTY difficulty)
    {
        Close();
        main.OpenDifficultyCheckWindow(difficulty);
    }
}
