using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills a text label with the application's version and start-up values from ApplicationStatus,
/// one labelled value per line.
/// </summary>
public class TetsCanvas : MonoBehaviour {

    public Text text;

	// Use this for initialization
	void Start () {
        // The first line replaces any earlier text, and each later line is appended with a
        // trailing newline.
        text.text = "App Version : "
                    + ApplicationStatus.Instance.ApplicationVertion + "\n";
        text.text += "AssetBundle Ver : "
                    + ApplicationStatus.Instance.AssetBundleVertion + "\n";
        text.text += "FirstStartUp : "
                    + ApplicationStatus.Instance.FirstApplictionStartUpDate + "\n";
        text.text += "LatestStartUp : "
                    + ApplicationStatus.Instance.LatestApplictionStartUpDate + "\n";
        text.text += "BeforeAppVertin : "
                    + ApplicationStatus.Instance.BeforeApplicationVertion + "\n";
        text.text += "BeforeAssetVertin : "
                    + ApplicationStatus.Instance.BeforeAssetBundleVertion + "\n";
    }
}
