/*
 * Plays the mini-game reward sequence by mode. ChengeMode stores the mode and starts the matching
 * part. The FADE_OUT mode shows the reward. Update closes the sequence on a tap once the mode is
 * WITE.
 */
using UnityEngine;

/// <summary>
/// ミニゲームの報酬演出
/// ねこ→ボール→白フェード（報酬をセット）→タップ待ち
/// </summary>
public class MiniGameReward : MonoBehaviour
{
    public enum ANIMA_MODE
    {
        NONE,
        NEKO,
        BALL,
        FADE_IN,
        FADE_OUT,
        WITE,
    }

    public MiniGameRewardBall ball;
    public MiniGameRewardFade fade;
    public MiniGameRewardSet set;

    /// <summary>
    /// Starts at NEKO; that mode and WITE start nothing in ChengeMode and are only stored.
    /// </summary>
    private ANIMA_MODE mode = ANIMA_MODE.NEKO;

    void Awake()
    {
        //ランキングから戻ったときは演出も報酬もない
        if (!ResultSceneController.DoPlayAnima())
        {
            // Deactivating here stops Update and the whole sequence.
            gameObject.SetActive(false);
        }
    }

    void Update()
    {
        //報酬を見せたらタップで閉じる
        if (mode == ANIMA_MODE.WITE && Input.GetMouseButtonDown(0))
        {
            // Set to NONE first so further taps do nothing.
            mode = ANIMA_MODE.NONE;
            set.ActiveSet(false);
            gameObject.SetActive(false);
        }
    }

    public void ChengeMode(ANIMA_MODE _mode)
    {
        mode = _mode;
        switch (mode)
        {
            case ANIMA_MODE.BALL:
                ball.gameObject.SetActive(true);
                ball.MoveStart();
                break;

            case ANIMA_MODE.FADE_IN:
                fade.StartFade();
                break;

            case ANIMA_MODE.FADE_OUT:
                //画面が白い間に報酬を出す
                ball.Clear();
                // The reward is set before its display is shown.
                set.SetMiniGameReward();
                set.ActiveSet(true);
                break;
        }
    }
}
