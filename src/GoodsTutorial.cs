/*
 * Shows the goods tutorial image once, unless tutorial 2 is already done. This object stays alive
 * until that image is gone.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoodsTutorial : MonoBehaviour {

    public GameObject tutorialImageObj;
    private GameObject tutorialImage;

    void Awake() {
        if(PlayerDateManager.Instance.TutorialFlag2) {
            Destroy(gameObject);
            return;
        }
        // The reference is kept so Update can tell when the image has removed itself.
        tutorialImage = (GameObject)Instantiate(tutorialImageObj);
    }

    // Update is called once per frame
    void Update() {
        // A destroyed Unity object compares equal to null, so this becomes true once the image is
        // tapped away.
        if(tutorialImage == null) {
            Destroy(gameObject);
        }
    }
}
