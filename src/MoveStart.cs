using UnityEngine;

/// <summary>
/// Returns to the Start scene from the main-screen button after flagging the cache to clear and
/// shutting down the data managers.
/// </summary>
public class MoveStart : MonoBehaviour {

    // Use this for initialization
    void Awake () {
    }

    //メインに戻るボタンを押した時の処理
    public void ButtonPush() {
        CacheManager.Instance.clearFlag = true;
        DateManagers.Instance.OnDestoryDateManager();
        GameManager.Instance.LoadLevel("Start", 0.3f);
    }
}
