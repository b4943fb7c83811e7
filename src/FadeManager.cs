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
    /// 画面遷移（フェード中は受け付けない）
    /// </summary>
    /// <param name="scene">シーン名</param>
    /// <param name="interval">暗転にかかる時間(秒)</param>
    public void LoadLevel(string scene, float interval)
    {
        if (IsFadeing)
        {
            return;
        }
        IsFadeing = true;
        StartCoroutine(TransScene(scene, interval));
    }

    private IEnumerator TransScene(string scene, float interval)
    {
        //だんだん暗く
        float time = 0;
        while (time <= interval)
        {
            fadeAlpha = Mathf.Lerp(0f, 1f, time / interval);
            time += Time.deltaTime;
            yield return 0;
        }

        //シーン切替
        GameManager.Instance.MoveScene(scene);

        //だんだん明るく
        time = 0;
        while (time <= interval)
        {
            fadeAlpha = Mathf.Lerp(1f, 0f, time / interval);
            time += Time.deltaTime;
            yield return 0;
        }
        IsFadeing = false;
    }
}
