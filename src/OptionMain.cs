/*
 * Drives the option menu. Awake hides the notice, write and cache-clear popups and shows the user
 * ID. SelectOptionMenu maps a button's string to an OPTION_MODE, and ChengeMode then either opens
 * a popup, opens a serialized URL or toggles all audio. The audio toggle also records
 * AudioControlFlag in PlayerPrefs and saves through SaveManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionMain : MonoBehaviour
{
    public GameObject noticeObject;
    public GameObject writeImageObject;
    public GameObject cacheClearCheckObject;

    public Text userIDText;

    [SerializeField]
    private string homePageURL = string.Empty;
    [SerializeField]
    private string questionURL = string.Empty;

    void Awake()
    {
        noticeObject.SetActive(false);
        writeImageObject.SetActive(false);
        cacheClearCheckObject.SetActive(false);
        // Shows 0000 when there is no UserIDManager instance.
        if(UserIDManager.Instance)
        {
            userIDText.text = string.Empty + UserIDManager.Instance.userID;
        }
        else
        {
            userIDText.text = "0000";
        }
    }

    public enum OPTION_MODE { Notice, HomePage, Question, Write, AudioControl, CacheClear }

    //リンク飛び
    public void SelectOptionMenu(string menu)
    {
        OPTION_MODE mode;
        // Enum.TryParse here is case-sensitive and needs an exact member name such as
        // "CacheClear". Any other string changes nothing, but the click sound still plays.
        if (System.Enum.TryParse(menu, out mode))
        {
            ChengeMode(mode);
        }
        AudioManager.Instance.Play("005");
    }

    public void ChengeMode(OPTION_MODE mode)
    {
        switch(mode)
        {
            case OPTION_MODE.Notice:
                noticeObject.SetActive(true);
                break;
            case OPTION_MODE.HomePage:
                Application.OpenURL(homePageURL);
                break;
            case OPTION_MODE.Question:
                Application.OpenURL(questionURL);
                break;
            case OPTION_MODE.Write:
                writeImageObject.SetActive(true);
                break;
            case OPTION_MODE.AudioControl:
                AudioControl();
                break;
            case OPTION_MODE.CacheClear:
                cacheClearCheckObject.SetActive(true);
                break;
        }
    }

    private void AudioControl()
    {
        // Exactly zero BGM volume counts as muted. From muted, both BGM and SE go to 1.0 and the
        // flag becomes ON. Any nonzero BGM volume sets both to 0 and the flag to OFF.
        if(AudioManager.Instance.BGMVolume == 0.0f)
        {
            AudioManager.Instance.SetAllBGMVolume(1.0f);
            AudioManager.Instance.SetAllSEVolume(1.0f);
            PlayerPrefs.SetString("AudioControlFlag", "ON");
        }
        else
        {
            AudioManager.Instance.SetAllBGMVolume(0.0f);
            AudioManager.Instance.SetAllSEVolume(0.0f);
            PlayerPrefs.SetString("AudioControlFlag", "OFF");
        }
        // Saves after every toggle so the flag is kept.
        SaveManager.Instance.Save();
    }
}
