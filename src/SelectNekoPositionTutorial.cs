/*
 * While tutorial 1 is unfinished, disables the Button component of each listed object and sets the
 * maker's makePosNum to 1; otherwise it removes itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectNekoPositionTutorial : MonoBehaviour {
	public SelectNekoPositionMaker maker;
	public GameObject[] button;

	void Awake(){
		// チュートリアルを終えているか
		if (PlayerDateManager.Instance.TutorialFlag1) {
			Destroy (gameObject);
			return;
		}

		// ボタンを押せなく
		for (int i = 0; i < button.Length; i++) {
			button [i].GetComponent<Button> ().enabled = false;
		}

		maker.makePosNum = 1;
	}
}
