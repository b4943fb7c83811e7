using UnityEngine;
using UnityEngine.UI;

public class AudioSetButton : MonoBehaviour {

    public Text text;
    private bool flag;

    // Use this for initialization
    void Awake () {
        string controlFlag = PlayerPrefs.GetString("AudioControlFlag", "ON");
        if (controlFlag == "OFF") {
            flag = false;
        } else if (controlFlag == "ON") {
            flag = true;
        }
        if (flag) {
            text.text = "音ON";
        } else {
            text.text = "音OFF";
        }
    }

    public void ButtonPush() {
        if (flag) {
            flag = false;
            AudioManager.Instance.SetAllBGMVolume(0f);
            AudioManager.Instance.SetAllSEVolume(0f);
        } else {
            flag = true;
            AudioManager.Instance.SetAllBGMVolume(1f);
            AudioManager.Instance.SetAllSEVolume(1f);
        }
        if (flag) {
            PlayerPrefs.SetString("AudioControlFlag", "ON");
        } else {
            PlayerPrefs.SetString("AudioControlFlag", "OFF");
        }
        PlayerPrefs.Save();
        if (flag) {
            text.text = "音ON";
        } else {
            text.text = "音OFF";
        }
    }
}
