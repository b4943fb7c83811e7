/*
 * Plays the exchange sound and runs the linked dialog's exchange, which closes the dialog when
 * there are enough cards.
 */
using UnityEngine;

public class KoukanYes : MonoBehaviour {

    public KoukanCheck exchengeCheck;

    public void ButtonPush()
    {
        AudioManager.Instance.Play("13_koukan", false);
        exchengeCheck.ExchengeOK();
    }
}
