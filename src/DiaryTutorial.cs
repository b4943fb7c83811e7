/*
 * Handles the diary screen's tutorial overlay. Each frame, three guide arrows follow whether their
 * target objects are showing. The first tap on the Tutorial layer ends the overlay, restores
 * vertical scrolling and removes the arrows, the overlay and this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiaryTutorial : MonoBehaviour {

    public GameObject tutorialObj;
    public GameObject selectNekObj;
    public GameObject pictourialBookObj;
    public GameObject diaryBookObj;

    public ScrollRect scrollRectcmp1;
    public ScrollRect scrollRectcmp2;

    public Button[] buttons;
    public GameObject[] arrowObj;

    private TouchCollider2D touchCollider;
    private bool isKeyBoardOpen;

    void Awake() {
        // Once tutorial 1 is done, the arrows and the overlay are removed as well as this object,
        // so none of them show up.
        if(PlayerDateManager.Instance.TutorialFlag1) {
            for(int i = 0; i < arrowObj.Length; i++) {
                Destroy(arrowObj[i]);
            }
            Destroy(tutorialObj);
            Destroy(gameObject);
            return;
        }
        // Taps are read through this object's own TouchCollider2D component, not the shared
        // manager.
        touchCollider = gameObject.GetComponent<TouchCollider2D>();
        // Vertical scrolling stays locked until the overlay is tapped away.
        scrollRectcmp1.vertical = false;
        scrollRectcmp2.vertical = false;
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        arrowObj[0].SetActive(selectNekObj.activeSelf);
        arrowObj[1].SetActive(pictourialBookObj.activeSelf);
        arrowObj[2].SetActive(diaryBookObj.activeSelf);

        // Non-null only in the frame a first touch begins over a Tutorial-layer collider.
        GameObject obj = touchCollider.GetTouchGameObject("Tutorial");
        if(obj) {
            for(int i = 0; i < arrowObj.Length; i++) {
                Destroy(arrowObj[i]);
            }
            scrollRectcmp1.vertical = true;
            scrollRectcmp2.vertical = true;
            Destroy(tutorialObj);
            Destroy(gameObject);
            return;
        }

        if(!isKeyBoardOpen) {
            if(KeyBoardManager.Instance.IsOpenKeyBoard) {
                isKeyBoardOpen = true;
            }
        } else {
            if(!KeyBoardManager.Instance.IsOpenKeyBoard) {
                isKeyBoardOpen = false;
            }
        }
    }
}
