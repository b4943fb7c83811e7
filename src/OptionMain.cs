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
        if(UserIDManager.Instance)
        {
            userIDText.text = string.Empty + UserIDManager.Instance.userID;
        }
        else
        {
            userIDText.text = "0000";
        }
    }

    //リンク飛び
    public void SelectOptionMenu(string menu)
    {
        switch(menu)
        {
            case "Notice":
                noticeObject.SetActive(true);
                break;
            case "HomePage":
                Application.OpenURL(homePageURL);
                break;
            case "Question":
                Application.OpenURL(questionURL);
                break;
            case "Write":
                writeImageObject.SetActive(true);
                break;
            case "AudioControl":
                AudioControl();
                break;
            case "CacheClear":
                cacheClearCheckObject.SetActive(true);
                break;
        }
        AudioManager.Instance.Play("005");
    }

    private void AudioControl()
    {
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
        SaveManager.Instance.Save();
    }
}
