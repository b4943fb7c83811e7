/*
 * Runs a full-screen white fade on its RawImage. It fades in over interval seconds, holds about
 * 0.1 seconds, switches the reward controller to FADE_OUT, fades back out, and then switches the
 * controller to WITE and hides itself. The coroutine computes fadeAlpha, and Update copies it into
 * the image color while isFadeing is set.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// フェードインフェードアウトクラス
/// </summary>
public class MiniGameRewardFade : MonoBehaviour {

    public float interval;      // フェードにかかる時間
    public MiniGameReward reward;

    private float fadeAlpha;    // フェード
    private bool isFadeing;     // フェードコルーチンフラグ

    private float timer;

    RawImage image; // 最前面イメージ

    void Awake()
    {
        gameObject.transform.localScale = new Vector3(1, 1, 1);
        image = gameObject.GetComponent<RawImage>();
        // Starts hidden; StartFade activates it.
        gameObject.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
        if (isFadeing)
            image.color = new Color(1, 1, 1, fadeAlpha);
	}

    /// <summary>
    /// フェード開始
    /// </summary>
    public void StartFade()
    {
        gameObject.SetActive(true);
        image.color = new Color(1, 1, 1, 0);
        StartCoroutine(TransScene());
        timer = 0;
    }

    /// <summary>
    /// 実際のフェード処理
    /// </summary>
    /// <returns></returns>
    IEnumerator TransScene()
    {
        isFadeing = true;
        float fadeTime = 0;
        while (fadeTime <= interval)
        {
            fadeAlpha = Mathf.Lerp(0.0f, 1, fadeTime / interval);
            fadeTime += Time.deltaTime;
            yield return 0;
        }
        // The last Lerp value can fall short of 1. For example, an interval of 0.5 with 0.2-second
        // frames stops at 0.8, so alpha is forced to full.
        fadeAlpha = 1;

        while(timer < 0.1f)
        {
            timer += Time.deltaTime;
            yield return 0;
        }
        reward.ChengeMode(MiniGameReward.ANIMA_MODE.FADE_OUT);

        fadeTime = 0;
        while (fadeTime <= interval)
        {
            fadeAlpha = Mathf.Lerp(1, 0.0f, fadeTime / interval);
            fadeTime += Time.deltaTime;
            yield return 0;
        }

        reward.ChengeMode(MiniGameReward.ANIMA_MODE.WITE);
        gameObject.SetActive(false);
        isFadeing = false;
    }

    public bool IsFadeing()
    {
        if (isFadeing)
            return true;
        return false;
    }
}
