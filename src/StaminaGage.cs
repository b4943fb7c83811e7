/*
 * Shows the player's stamina as a row of gage objects, one active per point. The text reads
 * +HeartNum while hearts are held, and otherwise shows Timer as mm:ss. The gage is redrawn only
 * when stamina changes. Once tutorial flag 1 is set and a trade canvas is linked, tapping this
 * object opens the heart trade screen.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class StaminaGage : MonoBehaviour
{
    public GameObject[] gageObj;
    public Text text;
    public TradeCanvas trade;

    /// <summary>
    /// Last drawn stamina, compared each frame to detect a change.
    /// </summary>
    private int playerStamina;

    private void Awake()
    {
        playerStamina = PlayerDateManager.Instance.PlayerStamina;
        SetGage();
        if (PlayerDateManager.Instance.HeartNum > 0)
        {
            text.text = "+" + PlayerDateManager.Instance.HeartNum;
        }
        else
        {
            // Awake writes the raw TimeSpan text. Update replaces it with the mm:ss form from the
            // first frame.
            text.text = string.Empty + PlayerDateManager.Instance.Timer;
        }
    }

    private void Update()
    {
        //スタミナの増減があった時以外はスペシャルな処理をしない
        if (playerStamina != PlayerDateManager.Instance.PlayerStamina)
        {
            playerStamina = PlayerDateManager.Instance.PlayerStamina;
            SetGage();
        }

        //ハートのテキストを入れる
        if (PlayerDateManager.Instance.HeartNum > 0)
        {
            text.text = "+" + PlayerDateManager.Instance.HeartNum;
        }
        else
        {
            TimeSpan timeSpan = PlayerDateManager.Instance.Timer;
            int m = timeSpan.Minutes;
            int s = timeSpan.Seconds;
            // Pads each part with a leading zero below 10. For example, 3 min 7 s gives 03:07 and
            // 12 min 5 s gives 12:05. Only the Minutes component is shown, so any hours are
            // dropped.
            if(m < 10 && s < 10)
            {
                text.text = "0" + m + ":0" + s;
            }
            else if (m < 10)
            {
                text.text = "0" + m + ":" + s;
            }
            else if (s < 10)
            {
                text.text = string.Empty + m + ":0" + s;
            }
            else
            {
                text.text = string.Empty + m + ":" + s;
            }
        }
        //チュートリアル終わってなければ弾く
        if (!PlayerDateManager.Instance.TutorialFlag1) { return; }

        //タッチしたゲームオブジェクトを取得
        if (trade != null)
        {
            GameObject touchObj = TouchCollider2DManager.Instance.GetTouchGameObject();
            //タッチしたのが自身なら
            if (touchObj == gameObject)
            {
                AudioManager.Instance.Play("005");
                trade.OpenTradeScreen(TradeData.TradeItemCategory.Heart);
            }
        }
    }

    private void SetGage()
    {
        // With stamina 3 and five gage objects, indexes 0 to 2 show and 3 to 4 hide. Stamina above
        // the object count simply shows all of them.
        for (int i = 0; i < gageObj.Length; i++)
        {
            if (i < playerStamina)
            {
                gageObj[i].SetActive(true);
            }
            else
            {
                gageObj[i].SetActive(false);
            }
        }
    }
}
