/*
 * Closes this panel and plays sound 005 whenever a touch hits any object on the layer named by
 * layerName.
 */
using UnityEngine;

public class OptionPanel : MonoBehaviour
{
    public string layerName = "Test";

    void Update()
    {
        if (!this.gameObject.activeSelf) { return; }
        //指定したレイヤーのオブジェクトを取得する
        GameObject touchObj = TouchCollider2DManager.Instance.GetTouchGameObject(layerName);
        if (touchObj)
        {
            this.gameObject.SetActive(false);
            AudioManager.Instance.Play("005");
        }
    }
}
