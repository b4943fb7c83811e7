/*
 * Yes or no button of the puzzle confirmation panel: plays a sound, then YES asks the panel to
 * start the game and NO closes it; NONE only plays the sound.
 */
using UnityEngine;

/// <summary>
/// パズル選択 チェック用ボタン
/// </summary>
public class PuzzleDifficultyCheckButton : MonoBehaviour {

    public enum BUTTON_STATE
    {
        NONE,
        YES,
        NO
    }

    public PuzzleDifficultyCheck checkWindow;
    public BUTTON_STATE state;

    public void ButtonPush()
    {

        AudioManager.Instance.Play("005", false);
        switch (state)
        {
            case BUTTON_STATE.YES:
                checkWindow.StartGame();
                break;
            case BUTTON_STATE.NO:
                checkWindow.Close();
                break;
        }
    }
}
