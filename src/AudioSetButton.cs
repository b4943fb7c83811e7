/*
 * Toggles all game sound between full volume and silence from one button, stores the choice in
 * PlayerPrefs under AudioControlFlag and shows it on a label.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioSetButton : MonoBehaviour {

    public Text text;
    private bool isSoundOn;

    // Use this for initialization
    void Awake () {
        // A missing key reads as ON. A stored value other than ON or OFF leaves isSoundOn at its
        // default of false.
        string controlFlag = PlayerPrefs.GetString("AudioControlFlag", "ON");
        if (controlFlag == "OFF") {
            isSoundOn = false;
        } else if (controlFlag == "ON") {
            isSoundOn = true;
        }
        if (isSoundOn) {
            text.text = "音ON";
        } else {
            text.text = "音OFF";
        }
    }

    public void ButtonPush() {
        if (isSoundOn) {
            isSoundOn = false;
            AudioManager.Instance.SetAllBGMVolume(0f);
            AudioManager.Instance.SetAllSEVolume(0f);
        } else {
            isSoundOn = true;
            AudioManager.Instance.SetAllBGMVolume(1f);
            AudioManager.Instance.SetAllSEVolume(1f);
        }
        if (isSoundOn) {
            PlayerPrefs.SetString("AudioControlFlag", "ON");
        } else {
            PlayerPrefs.SetString("AudioControlFlag", "OFF");
        }
        // Save writes the flag out at once instead of waiting for the application to quit.
        PlayerPrefs.Save();
        if (isSoundOn) {
            text.text = "音ON";
        } else {
            text.text = "音OFF";
        }
    }
}
