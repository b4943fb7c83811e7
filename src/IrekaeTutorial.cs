/*
 * Runs the tap-through tutorial on the swap screen. Awake spawns the first image, and each tapped
 * IrekaeTutorialImage calls NextImage to spawn the next one. While it runs, button 0 and scrolling
 * stay locked and the first ScrollMaker element ignores presses.
 */
using UnityEngine;
using UnityEngine.UI;

public class IrekaeTutorial : MonoBehaviour {

    public static IrekaeTutorial Instance;

    public GameObject mainCanvsObj;
    public GameObject[] tutorialObj;
    public Button[] buttons;
    public GameObject[] arrowObj;
    public GameObject checkWindowObj;
    public ScrollRect scrollrect;
    public ScrollMaker maker;
    // Use this for initialization
    void Awake () {
        if (Instance != null) {
            Destroy(gameObject);
            return;
        } else {
            Instance = this;
        }

        // After tutorial 1, the arrows are removed so they do not stay behind when this object is
        // destroyed.
        if (PlayerDateManager.Instance.TutorialFlag1) {
            for (int i = 0; i < arrowObj.Length; i++) {
                Destroy(arrowObj[i]);
            }
            Destroy(gameObject);
            return;
        }

        // The first image carries number 1, so tapping it calls NextImage(1), which spawns
        // tutorialObj[1].
        GameObject objNew = (GameObject)Instantiate(tutorialObj[0]);
        objNew.name = "Tutorial1_1";
        objNew.GetComponent<IrekaeTutorialImage>().SetUp(1);

        buttons[0].enabled = false;
        scrollrect.enabled = false;
    }

    void Start() {
        //デフォルトセット用のものに反応しないようにする
        Button button = maker.elementObj[0].GetComponent<Button>();
        button.enabled = false;
    }

    // Update is called once per frame
    void Update () {
        // Exactly one of the two arrows shows, depending on whether the check window is open.
        arrowObj[0].SetActive(!checkWindowObj.activeSelf);
        arrowObj[1].SetActive(checkWindowObj.activeSelf);
    }

    public void NextImage(int num) {
        // The first element becomes pressable again as soon as any image is tapped.
        Button button = maker.elementObj[0].GetComponent<Button>();
        button.enabled = true;

        // With two prefabs, NextImage(1) spawns the second image and NextImage(2) spawns nothing.
        if (num + 1 <= tutorialObj.Length) {
            GameObject objNew = (GameObject)Instantiate(tutorialObj[num]);
            objNew.name = "Tutorial1_" + (num + 1);
            objNew.GetComponent<IrekaeTutorialImage>().SetUp(num + 1);
        }
    }
}
