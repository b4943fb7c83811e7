using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A single-page stamp tutorial image. When tapped after a half-second delay, it marks tutorial 4
/// finished and destroys itself.
/// </summary>
public class StampTutorialImage : MonoBehaviour {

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
            // This image only reacts to a touch that begins on its collider in the Tutorial layer.
            GameObject obj = TouchCollider2DManager.Instance.GetTouchGameObject("Tutorial");
            if(obj == this.gameObject) {
                PlayerDateManager.Instance.FinTutorial(4);
                Destroy(this.gameObject);
            }
        }
    }
}
