using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets up the picture-matching screen's tutorial by locking buttons and showing guide arrows. The
/// previous scene picks one of two starting setups, and Update moves the arrow as the difficulty
/// and result windows open.
/// </summary>
public class EawaseTutorial : MonoBehaviour {

    public Button[] buttons;
    public GameObject[] arrow;
    public GameObject difficultyObj;
    public GameObject checkWinObj;

    // Use this for initialization
    void Awake () {
        // After tutorial 1 the arrows are removed so that none of them stay on screen.
        if(PlayerDateManager.Instance.TutorialFlag1) {
            for(int i = 0; i < arrow.Length; i++) {
                Destroy(arrow[i]);
            }
            Destroy(gameObject);
            return;
        } else {
            //wireShortから遷移したときのチュートリアル
            if(GameManager.Instance.BeforeSceneName == "MiniGameSelect") {
                // Both setups assume at least four arrows. The first setup also assumes at least
                // eight buttons.
                arrow[0].SetActive(true);
                arrow[1].SetActive(false);
                arrow[2].SetActive(false);
                arrow[3].SetActive(false);

                // Every button is locked first, and then only the ones this step allows are
                // re-enabled.
                for(int i = 0; i < buttons.Length; i++) {
                    buttons[i].enabled = false;
                }
                buttons[1].enabled = true;
                buttons[3].enabled = true;
                buttons[7].enabled = true;
            } else {
                //神経衰弱から遷移したときのチュートリアル
                arrow[0].SetActive(false);
                arrow[1].SetActive(false);
                arrow[2].SetActive(false);
                arrow[3].SetActive(true);

                for(int i = 0; i < buttons.Length; i++) {
                    buttons[i].enabled = false;
                }
                buttons[2].enabled = true;
            }
        }
	}
	
	// Update is called once per frame
	void Update () {

        //神経衰弱から遷移したときのチュートリアル
        if(difficultyObj.activeSelf) {
            // The difficulty window takes priority over the result window. When neither is open,
            // the arrows stay as they were.
            arrow[0].SetActive(false);
            arrow[1].SetActive(true);
            arrow[2].SetActive(false);
        } else if(checkWinObj.activeSelf) {
            arrow[0].SetActive(false);
            arrow[1].SetActive(false);
            arrow[2].SetActive(true);
        }
    }
}
