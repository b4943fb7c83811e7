/*
 * A puzzle picture button linked to PuzzleTitle. noReleaseImage doubles as the lock, so a press
 * opens the difficulty window only while that image is inactive.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectPuzzleButton : MonoBehaviour {

    public PuzzleTitle main;
    public int ID;
    public GameObject noReleaseImage;

    public void ButonPush()
    {
        if (!noReleaseImage.activeSelf)
        {
            AudioManager.Instance.Play("005");
            main.OpenDifficultyWindow(ID);
        }
    }

    //パズルボタンの画像を変更し、押せるようにする
    public void SetImage(Sprite sprite)
    {
        // Setting a sprite also unlocks the button. Callers lock it again afterwards where needed.
        gameObject.GetComponent<Image>().sprite = sprite;
        noReleaseImage.SetActive(false);
    }

    //ボタンをロックする
    public void ButtonLock()
    {
        noReleaseImage.SetActive(true);
    }

    //ボタンのロックを外す
    public void ButtonUnLock()
    {
        noReleaseImage.SetActive(false);
    }
}
