/*
 * On wake, advances the saved CLEARPUZZLE count when the selected puzzle is the next uncleared
 * one, then destroys the selection holder and itself.
 */
using UnityEngine;

public class ClearPuzzleCheck : MonoBehaviour {

	void Awake ()
    {
        int clearPuzzle = SelectPuzzleDate.Instance.PuzzleID;
        int clearNum = PlayerPrefs.GetInt("CLEARPUZZLE", 0);
        if (clearPuzzle == clearNum)
        {
            PlayerPrefs.SetInt("CLEARPUZZLE", clearNum + 1);
            PlayerPrefs.Save();
        }

        Destroy(SelectPuzzleDate.Instance.setObj);
        Destroy(this.gameObject);
    }
}
