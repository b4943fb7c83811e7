/*
 * Relays the clear logo's timed calls to the scene's mini-game manager, which Start finds once, to
 * fly rank stars and enable input.
 */
using UnityEngine;

public class ClearLogo : MonoBehaviour
{

    private MiniGameManagerBase gameManager;

    public AudioClip seGingle;
    public AudioClip seGingle2;

    // Use this for initialization
    void Start()
    {
        gameManager = FindObjectOfType<MiniGameManagerBase>();
    }

    /// <summary>
    /// ランク表示の星の流れる処理
    /// </summary>
    public void FlyStar()
    {
        gameManager.FlyStar();
    }

    /// <summary>
    /// 入力受付を行うかのタイミング
    /// </summary>
    public void AcceptInput()
    {
        gameManager.SetCanAcceptInput(true);
    }

    /// <summary>
    /// Starts both jingle clips together through AudioManager.
    /// </summary>
    private void PlaySE()
    {
        AudioManager.GetInstance().Play(seGingle, false);
        AudioManager.GetInstance().Play(seGingle2, false);
    }

}
