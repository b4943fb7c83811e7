using UnityEngine;
using UnityEngine.UI;

public class GoodsTutorial : MonoBehaviour {

    public GameObject tutorialImageObj;
    private GameObject Obj;

    void Awake() {
        if(PlayerDateManager.Instance.TutorialFlag2) {
            Destroy(gameObject);
            return;
        }
        Obj = (GameObject)Instantiate(tutorialImageObj);
    }

    // Update is called once per frame
    void Update() {
        if(Obj == null) {
            Destroy(gameObject);
        }
    }
}
