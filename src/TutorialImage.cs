using UnityEngine;

/// <summary>
/// One page of the main tutorial's image chain. After a half-second delay, a tap on it passes its
/// number to MainTutorial.NextImage and removes the page.
/// </summary>
public class TutorialImage : MonoBehaviour {

    private int next;

    // 画面タッチされても反応しないように設定
    private float Timer = 0.5f;

    // Use this for initialization
    void Start() {
        gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Tutorial";
    }

    // Update is called once per frame
    void Update() {
        if(this.Timer > 0)
            this.Timer -= Time.deltaTime;
        else {
            GameObject obj = TouchCollider2DManager.Instance.GetTouchGameObject("Tutorial");
            if(obj == this.gameObject) {
                // MainTutorial uses this number as the index of the next prefab to spawn. When the
                // number equals the stage's length, the stage ends instead.
                MainTutorial.Instance.NextImage(next);
                Destroy(this.gameObject);
            }
        }
    }

    public void SetUp(int _next) {
        this.next = _next;
    }

}
