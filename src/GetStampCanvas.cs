/*
 * Shows the current stamp count and plays sound 005 when opened; any mouse press returns to the
 * default canvas.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// スタンプをもらった時の画面
/// </summary>
public class GetStampCanvas : MonoBehaviour
{
    public Text stampNumText;

    public void Open()
    {
        gameObject.SetActive(true);
        stampNumText.text = StampDateManager.Instance.GetStampNum().ToString();
        AudioManager.Instance.Play("005");
    }

    //タップで閉じる
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            MainSceneCanvesManager.Instance.OpenCanvas(MainSceneCanvesManager.MAINSCENECANVAS_TYPE.DEFAULT);
        }
    }
}
