/*
 * Difficulty button on the puzzle window: plays a sound and passes its inspector-set difficulty to
 * the window.
 */
using UnityEngine;

/// <summary>
/// パズル選択 難易度ボタン
/// </summary>
public class PuzzleDifficultyButton : MonoBehaviour {

    public PuzzleTitle.PUZZLE_DIFFICULTY difficulty;
    public PuzzleDifficultyWindow window;

    public void ButtonPush()
    {

        AudioManager.Instance.Play("005", false);
        window.MoveCheckWindow(difficulty);
    }
}
