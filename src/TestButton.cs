using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// A button that adds one heart when pressed. It is shown and clickable only while the current
/// scene is Main.
/// </summary>
public class TestButton : MonoBehaviour {

    private Button button;
    private Image image;

    // Use this for initialization
    void Awake () {
        button = gameObject.GetComponent<Button>();
        image = gameObject.GetComponent<Image>();
    }

    // Update is called once per frame
    void Update () {
        // This is checked every frame, so the button hides or shows as soon as the scene name
        // changes.
        if (GameManager.Instance.NowSceneName == "Main") {
            button.enabled = true;
            image.enabled = true;
        } else {
            button.enabled = false;
            image.enabled = false;
        }
    }

    public void ButtonPush() {
        PlayerDateManager.Instance.AddHeart(1);
    }
}
