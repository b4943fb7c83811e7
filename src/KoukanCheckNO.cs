/*
 * Plays a sound and closes the linked exchange dialog without exchanging anything.
 */
using UnityEngine;

public class KoukanCheckNO : MonoBehaviour {

    public KoukanCheck exchengeCheck;

    public void ButtonPush()
    {
		AudioManager.Instance.Play("005", false);
        exchengeCheck.Close();
    }
}
