/*
 * Handles the answer of the cache-clear confirmation dialog. A true answer loads the CacheClear
 * scene. Either answer hides the dialog and plays sound 005, unless the dialog is already hidden.
 */
using UnityEngine;

public class CacheClearCheck : MonoBehaviour {

	public void CacheClearCheckButton(bool flag)
    {
        if (!this.gameObject.activeSelf) { return; }

        if(flag)
        {
           GameManager.Instance.LoadLevel("CacheClear", 0.3f);
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(false);
        }
        AudioManager.Instance.Play("005");
    }
}
