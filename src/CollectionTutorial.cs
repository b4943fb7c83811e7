/*
 * Runs a chain of tap-through tutorial images on the collection screen. Each tapped
 * CollectionTutorialImage calls NextImage with its own number, which spawns the next prefab and,
 * after the last one, unlocks button 0 and removes this controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollectionTutorial : MonoBehaviour {

    public static CollectionTutorial Instance;

    public GameObject mainCanvsObj;
    public GameObject[] tutorialObj;
    public Button[] buttons;
    public GameObject[] arrowObj;
    public ScrollRect scrollRect;

    // Use this for initialization
    void Awake () {
        // Only one controller may exist, and the image objects reach it through Instance.
        if(Instance != null) {
            Destroy(gameObject);
            return;
        } else {
            Instance = this;
        }

        if(PlayerDateManager.Instance.TutorialFlag1) {
            Destroy(gameObject);
            return;
        }

        buttons[0].enabled = false;
        arrowObj[0].SetActive(true);
        arrowObj[1].SetActive(false);
        scrollRect.enabled = false;
    }

    public void NextImage(int num) {
        // With three prefabs, NextImage(1) and NextImage(2) spawn images 2 and 3, and NextImage(3)
        // spawns nothing and runs the end step below.
        if(num + 1 <= tutorialObj.Length) {
            GameObject objNew = (GameObject)Instantiate(tutorialObj[num]);
            objNew.name = "Tutorial1_" + (num + 1);
            objNew.GetComponent<CollectionTutorialImage>().SetUp(num + 1);
            arrowObj[0].SetActive(false);
        }

        if(num == tutorialObj.Length) {
            buttons[0].enabled = true;
            Destroy(gameObject);
        }
    }

}
