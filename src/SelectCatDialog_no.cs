/*
 * Plays a sound and closes the SelectNekoDialog on dialogObj through PushNo.
 */
using UnityEngine;

public class SelectCatDialog_no : MonoBehaviour {

    public GameObject dialogObj;


    public void ButtonPush()
    {
        AudioManager.Instance.Play("005", false);
        dialogObj.GetComponent<SelectNekoDialog>().PushNo();
    }
}
