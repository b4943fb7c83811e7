/*
 * NekoNade difficulty button: plays a sound and asks NekoNadeTitle to open the confirmation for
 * its inspector-set difficulty.
 */
using UnityEngine;

/// <summary>
/// ねこなで難易度選択に使用するボタン
/// </summary>
public class SelectNekoNadeDifficultyButton : MonoBehaviour {

    public NekoNadeTitle main;

    public NekoNadeTitle.NEKONADE_DIFFICULTY difficulty;

    public void ButtonPush()
    {

        AudioManager.Instance.Play("005", false);
        main.OpneCheckDifficultyWindow(difficulty);
    }
}
