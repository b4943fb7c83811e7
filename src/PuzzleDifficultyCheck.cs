/*
 * Confirmation panel shown after a puzzle difficulty is picked. Awake hides it, Open shows it with
 * the sprites for that difficulty, and StartGame hands control back to PuzzleTitle.MoveGame.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// パズル難易度選択後の確認アイコン
/// </summary>
public class PuzzleDifficultyCheck : MonoBehaviour 
{

    public PuzzleTitle main;

    public Image difficultyImage;
    public Sprite[] difficultySprite;

    PuzzleTitle.PUZZLE_DIFFICULTY difficulty;

    public Image clearingImage;
    public Sprite[] clearingSprite;

    void Awake()
    {
        Close();
    }

    public void Open(PuzzleTitle.PUZZLE_DIFFICULTY _difficulty)
    {
        difficulty = _difficulty;
        gameObject.SetActive(true);
        // EASY, NORMAL and HARD use sprite index 0, 1 and 2; any other value leaves the previous
        // sprites in place.
        switch (difficulty)
        {
            case PuzzleTitle.PUZZLE_DIFFICULTY.EASY:
                difficultyImage.sprite = difficultySprite[0];
                clearingImage.sprite = clearingSprite[0];
                break;
            case PuzzleTitle.PUZZLE_DIFFICULTY.NORMAL:
                difficultyImage.sprite = difficultySprite[1];
                clearingImage.sprite = clearingSprite[1];
                break;
            case PuzzleTitle.PUZZLE_DIFFICULTY.HARD:
                difficultyImage.sprite = difficultySprite[2];
                clearingImage.sprite = clearingSprite[2];
                break;
        }
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    public void StartGame()
    {
        // Presses while FadeManager is fading are ignored, so MoveGame does not run again during a
        // fade.
        if (!FadeManager.Instance.IsFadeing)
        {
            main.MoveGame();
        }
    }
}
