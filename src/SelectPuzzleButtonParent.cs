/*
 * Sets up the buttons that ScrollMaker already built. Every button except the last gets
 * PuzzleTitle, its index as ID and its sprite, and it is locked when its index exceeds the
 * CLEARPUZZLE count stored in PlayerPrefs. The last button shows the coming-soon sprite and has
 * its Button component removed.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectPuzzleButtonParent : MonoBehaviour {

    public PuzzleTitle main;
    public GameObject makerObj;
    public Sprite[] buttonSprites;
    public Sprite comingsoon;

    public void SetAllDate()
    {
        int childNum = makerObj.GetComponent<ScrollMaker>().makeNum;
        int puzzleClearNum = PlayerPrefs.GetInt("CLEARPUZZLE", 0);
        ScrollMaker comp = makerObj.GetComponent<ScrollMaker>();
        GameObject[] children = makerObj.GetComponent<ScrollMaker>().elementObj;
        // buttonSprites needs at least makeNum-1 entries.
        for (int i = 0; i < childNum-1; i++)
        {
            children[i].GetComponent<SelectPuzzleButton>().main = main;
            children[i].GetComponent<SelectPuzzleButton>().ID = i;
            //子供分回す
            children[i].GetComponent<SelectPuzzleButton>().SetImage(buttonSprites[i]);
            // With CLEARPUZZLE at 0, only index 0 is open. After 2 clears, indexes 0 to 2 are
            // open.
            if(i > puzzleClearNum)
            {
                children[i].GetComponent<SelectPuzzleButton>().ButtonLock();
            }
        }
            //一番最後はComing soon
            children[childNum-1].GetComponent<Image>().sprite = comingsoon;
            //最後のボタンを押せなくする
            Destroy(children[childNum-1].GetComponent<Button>());
            // Hides the lock image on the coming-soon button, since it can no longer be pressed
            // anyway.
            children[childNum - 1].GetComponent<SelectPuzzleButton>().ButtonUnLock();
    }
}
