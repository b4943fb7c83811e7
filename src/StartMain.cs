/*
 * Splash controller. It waits at least four seconds of frame time, then loads the Title scene as
 * soon as AssetManager reports the manifest loaded. It disables itself at that point, so the load
 * is requested only once.
 */
using UnityEngine;

public class StartMain : MonoBehaviour {

    Texture2D texture;
    float timer;

    void Awake()
    {
        texture = new Texture2D(32, 32, TextureFormat.RGB24, false);
        timer = 0.0f;
    }

    void Update()
    {
        //ロゴを表示している間はロードマニフェストを待つ
        if (timer < 4.0f)
        {
            timer += Time.deltaTime;
        }
        //ロゴ表示が終わったらマニフェストのロードが完了してるか
        else if(AssetManager.instance.loadManifestFlag)
        {
            GameManager.Instance.LoadLevel("Title", 0.3f);
            enabled = false;
        }
    }

    void OnGUI()
    {
    }
}
