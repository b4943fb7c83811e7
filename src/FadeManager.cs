/*
 * Fades the screen to black, changes scene and fades back, as a singleton that survives scene
 * changes. OnGUI draws a full-screen texture while a fade runs. LoadLevel starts a TransScene
 * coroutine, which raises the alpha over interval seconds and calls GameManager.MoveScene at full
 * black, then lowers it again. fadeNumber lets a newer fade stop the fade-in of an older one.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// フェードアウト→シーン移動→フェードイン
/// シーン移行でも破棄されないシングルトン
/// </summary>
public class FadeManager : MonoBehaviour
{
    public static FadeManager Instance;

    private Texture2D blackTexture;
    private float fadeAlpha = 0;
    private bool isFadeOut = false;     // 暗転中（シーン切替前）
    private int fadeNumber = 0;         // 何回目のフェードか

    //フェード中かどうか
    public bool IsFadeing { get; protected set; }

    void Awake()
    {
        if (Instance != null)
        {
            Destroy(this.gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(this.gameObject);

        // GUI.color multiplies the texture, so it draws black at fadeAlpha opacity.
        blackTexture = new Texture2D(32, 32, TextureFormat.RGB24, false);
        IsFadeing = false;
    }

    void OnGUI()
    {
        if (!IsFadeing)
        {
            return;
        }
        GUI.color = new Color(0, 0, 0, fadeAlpha);
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackTexture);
    }

    /// <summary>
    /// 画面遷移（暗転中は受け付けない。明るくなる途中なら新しいシーンへ移る）
    /// </summary>
    /// <param name="scene">シーン名</param>
    /// <param name="interval">暗転にかかる時間(秒)</param>
    public void LoadLevel(string scene, float interval)
    {
        // Requests are refused only while darkening; once the scene has switched, a new request is
        // accepted during the fade-in.
        if (isFadeOut)
        {
            return;
        }
        IsFadeing = true;
        isFadeOut = true;
        fadeNumber++;
        StartCoroutine(TransScene(scene, interval, fadeNumber));
    }

    private IEnumerator TransScene(string scene, float interval, int number)
    {
        //だんだん暗く
        float time = 0;
        while (time <= interval)
        {
            // Alpha is time / interval; with interval 0.5 and time 0.25 it is 0.5.
            fadeAlpha = Mathf.Lerp(0f, 1f, time / interval);
            time += Time.deltaTime;
            yield return 0;
        }

        //シーン切替
        isFadeOut = false;
        GameManager.Instance.MoveScene(scene);

        //だんだん明るく
        time = 0;
        while (time <= interval)
        {
            //次のフェードが始まった
            if (number != fadeNumber)
            {
                // The newer coroutine now owns IsFadeing, so this one exits without clearing it.
                yield break;
            }
            fadeAlpha = Mathf.Lerp(1f, 0f, time / interval);
            time += Time.deltaTime;
            yield return 0;
        }
        IsFadeing = false;
    }
}
