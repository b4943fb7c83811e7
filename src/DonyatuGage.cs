/*
 * Shows the Donyatsubou count held by ChargeItemManager and refreshes it about once per second.
 * Touching this object opens the purchase confirmation through UseDonyatsubouChecker.
 */
using UnityEngine;
using UnityEngine.UI;

public class DonyatuGage : MonoBehaviour {

    //所持数を表示するテキスト
    public Text text;
    private float timer;

    private void Awake()
    {
        // Filled at Awake so the count shows before the first timed refresh.
        text.text = string.Empty + ChargeItemManager.GetInstance().GetDonyatsubouCount();
    }

    // Update is called once per frame
    void Update () {

        // The timer accumulates frame time and resets once it reaches one second, so the text is
        // re-read roughly every second rather than every frame.
        if (timer < 1.0f)
        {
            timer += Time.deltaTime;
        }
        else
        {
            timer = 0.0f;
            text.text = string.Empty + ChargeItemManager.GetInstance().GetDonyatsubouCount();
        }
        //タッチしたゲームオブジェクトを取得
        GameObject touchObj = TouchCollider2DManager.Instance.GetTouchGameObject();
        //タッチしたのが自身なら
        if (touchObj == gameObject)
        {
            AudioManager.Instance.Play("005");
            UseDonyatsubouChecker.Instance.OpenPurchaseCheck();
        }

    }
}
