/*
 * Drives the main screen's first tutorial across four stages, chosen by the scene the player came
 * from. Each stage is a chain of tap-through images, and TutorialImage calls NextImage with its
 * number to spawn the next one. After a stage's last image, some buttons unlock and arrows appear.
 * Setting flag starts Update's arrow tracking. The END stage completes tutorial 1, grants starter
 * items and removes this controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainTutorial : MonoBehaviour {

    public static MainTutorial Instance;

    /// <summary>
    /// Picks which image array NextImage walks and which end-of-stage actions run.
    /// </summary>
    private enum TUTORIAL_MODE
    {
        NONE = 0,
        IREKAE,
        GAME,
        SHOT,
        END
    }

    public GameObject mainCanvsObj;
    public GameObject menuCanvasObj;
    public GameObject nekoShotMainObj;
    public GameObject moveCollectionButtonObj;

    public GameObject[] tutorialObj;
    public GameObject[] tutorialObj2;
    public GameObject[] tutorialObj3;
    public GameObject[] tutorialObj4;
    public Button[] buttons;
    public GameObject[] arrowObj;

    /// <summary>
    /// This turns on Update's per-frame arrow tracking. It is set only at the end of the IREKAE and
    /// SHOT stages.
    /// </summary>
    private bool flag;
    private TUTORIAL_MODE mode = TUTORIAL_MODE.NONE;

    void Awake() {
        // A destroyed earlier instance compares equal to null here, so only a live instance blocks
        // this one.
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

        // Init後のチュートリアル1
        if(GameManager.Instance.BeforeSceneName == "Init") {
            // In the first stage, release flag 1 is set before any image is shown.
            NekoDateManager.Instance.SetIsReleaseFlag(1, true);

            GameObject objNew = (GameObject)Instantiate(tutorialObj[0]);
            objNew.name = "Tutorial1_1";
            objNew.GetComponent<TutorialImage>().SetUp(1);
            mode = TUTORIAL_MODE.IREKAE;
        }

        // SelectNekoPostion後のチュートリアル2
        if(GameManager.Instance.BeforeSceneName == "SelectNekoPosition") {

            GameObject objNew = (GameObject)Instantiate(tutorialObj2[0]);
            objNew.name = "Tutorial1_1";
            objNew.GetComponent<TutorialImage>().SetUp(1);
            mode = TUTORIAL_MODE.GAME;
        }

        // MiniGameSelect後のチュートリアル3
        if(GameManager.Instance.BeforeSceneName == "MiniGameSelect") {

            GameObject objNew = (GameObject)Instantiate(tutorialObj3[0]);
            objNew.name = "Tutorial1_1";
            objNew.GetComponent<TutorialImage>().SetUp(1);
            mode = TUTORIAL_MODE.SHOT;
        }

        // ミニゲーム落ちものパズル⇒図鑑遷移後のチュートリアル4
        if(GameManager.Instance.BeforeSceneName == "Collection") {

            GameObject objNew = (GameObject)Instantiate(tutorialObj4[0]);
            objNew.name = "Tutorial1_1";
            objNew.GetComponent<TutorialImage>().SetUp(1);
            mode = TUTORIAL_MODE.END;
        }

        // Every button and arrow starts locked and hidden, and each stage's end step re-enables
        // only its own.
        for(int i = 0; i < buttons.Length; i++) {
            buttons[i].enabled = false;
        }
        for(int i = 0; i < arrowObj.Length; i++) {
            arrowObj[i].SetActive(false);
        }

    }

    void Update() {
        
        if(flag) {

            // チュートリアル1-3
            if(mode == TUTORIAL_MODE.IREKAE) {
                // Once the first stage is over, the guide arrow switches from arrow 0 to arrow 1
                // depending on whether the menu canvas is showing.
                arrowObj[0].SetActive(!menuCanvasObj.activeSelf);
                arrowObj[1].SetActive(menuCanvasObj.activeSelf);
            }

            // チュートリアル3-2
            if(mode == TUTORIAL_MODE.SHOT) {
                //メイン画面に移ったら
                if(nekoShotMainObj.activeSelf) {
                    // Arrow 3 guides the player into the shot game and hides once its main object
                    // is active. Arrow 4 then follows the shot canvas.
                    arrowObj[3].SetActive(false);
                    //メイン画面のボタンが有効になったら
                    if(nekoShotMainObj.GetComponent<NekoShotMain>().nekoShotCanvas.activeSelf) {
                        arrowObj[4].SetActive(true);
                    } else {
                        arrowObj[4].SetActive(false);
                    }
                }else {
                    arrowObj[4].SetActive(false);
                }

                // Arrow 5 appears whenever button 2 is unlocked.
                arrowObj[5].SetActive(buttons[2].enabled);
            }
        }
    }

    public void NextImage(int num) {

        //最後のチュートリアルで終了する
        if(num == -1) {
            return;
        }

        if(mode == TUTORIAL_MODE.IREKAE) {
            // With three prefabs, NextImage(1) and NextImage(2) spawn images 2 and 3. NextImage(3)
            // equals the length, so the stage ends.
            if(num + 1 <= tutorialObj.Length) {
                GameObject objNew = (GameObject)Instantiate(tutorialObj[num]);
                objNew.name = "Tutorial1_" + (num + 1);
                objNew.GetComponent<TutorialImage>().SetUp(num + 1);
            }
            if(num == tutorialObj.Length) {
                // The first stage's end unlocks buttons 0 and 3, shows arrow 0, and lets Update
                // swap the arrows as the menu opens and closes.
                buttons[0].enabled = true;
                buttons[3].enabled = true;

                arrowObj[0].SetActive(true);

                flag = true;
            }

        } else if(mode == TUTORIAL_MODE.GAME) {
            if(num + 1 <= tutorialObj2.Length) {
                GameObject objNew = (GameObject)Instantiate(tutorialObj2[num]);
                objNew.name = "Tutorial1_" + (num + 1);
                objNew.GetComponent<TutorialImage>().SetUp(num + 1);
            }
            if(num == tutorialObj2.Length) {
                // The GAME stage unlocks button 1 and points arrow 2 at it. flag stays false, so
                // Update moves no arrows in this stage.
                buttons[1].enabled = true;

                arrowObj[2].SetActive(true);
            }

        } else if(mode == TUTORIAL_MODE.SHOT) {
            if(num + 1 <= tutorialObj3.Length) {
                GameObject objNew = (GameObject)Instantiate(tutorialObj3[num]);
                objNew.name = "Tutorial1_" + (num + 1);
                objNew.GetComponent<TutorialImage>().SetUp(num + 1);
            }
            if(num == tutorialObj3.Length) {
                // The SHOT stage needs at least twelve buttons and six arrows, because Update then
                // reads arrows 3 to 5.
                arrowObj[3].SetActive(true);
                buttons[11].enabled = true;

                flag = true;
            }

        } else if(mode == TUTORIAL_MODE.END) {
            if(num + 1 <= tutorialObj4.Length) {
                GameObject objNew = (GameObject)Instantiate(tutorialObj4[num]);
                objNew.name = "Tutorial1_" + (num + 1);
                objNew.GetComponent<TutorialImage>().SetUp(num + 1);
            }
            if(num == tutorialObj4.Length) {
                FinishTutorial1();
            }
        }
    }

    /// <summary>
    /// The tutorial-1 flag check stops the rewards from being granted a second time.
    /// </summary>
    private void FinishTutorial1() {
        if(PlayerDateManager.Instance.TutorialFlag1) {
            return;
        }

        for(int i = 0; i < buttons.Length; i++) {
            buttons[i].enabled = true;
        }

        // Completion is recorded before the items are granted and the charge items are saved.
        PlayerDateManager.Instance.FinTutorial(1);
        // なつきに応援をもらった感じなので次の所持数を3にしておく
        ItemDateManager.Instance.AddItemNumberOfPossession(1, 3);
        // ガチャの回数は3回にしておく
        ChargeItemManager.GetInstance().AddDonyatsubouCount(3);
        ChargeItemManager.GetInstance().SaveChargeItem();

        // Leaves every button unlocked before this controller is removed.
        Destroy(gameObject);
    }
}
