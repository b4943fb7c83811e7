using UnityEngine;

/// <summary>
/// Finds the 2D collider under the first touch in the frame that touch begins, and returns its
/// GameObject or null. One overload checks every layer, and the other checks one named layer.
/// </summary>
public class TouchCollider2D : MonoBehaviour {

    //レイヤー指定なしで調べる
    public GameObject GetTouchGameObject() {
        GameObject gameObject = null;
        // The result is null when there is no touch, when the first touch is moved or held, or
        // when no collider lies under it.
        if(Input.touchCount > 0) {
            Touch touch = Input.GetTouch(0);
            if(touch.phase == TouchPhase.Began) {
                // The touch's screen point is converted through Camera.main, so a main camera must
                // exist.
                Vector2 pos = Camera.main.ScreenToWorldPoint(touch.position);
                Collider2D collider = Physics2D.OverlapPoint(pos);

                if(collider) {
                    gameObject = collider.transform.gameObject;
                }
            }
        }
        return gameObject;
    }

    //レイヤー指定ありで調べる
    public GameObject GetTouchGameObject(string layerName) {
        GameObject gameObject = null;
        // The name is turned into a bit mask, so OverlapPoint only considers colliders on that
        // layer.
        int layerMask = LayerMask.GetMask(layerName);//指定したレイヤーを取得
        if(Input.touchCount > 0) {
            Touch touch = Input.GetTouch(0);
            if(touch.phase == TouchPhase.Began) {
                Vector2 pos = Camera.main.ScreenToWorldPoint(touch.position);
                Collider2D collider = Physics2D.OverlapPoint(pos,layerMask);

                if(collider) {
                    gameObject = collider.transform.gameObject;
                }
            }
        }
        return gameObject;
    }
}
