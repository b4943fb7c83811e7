// チュートリアル1
// マップから飛ぶよう矢印が出る

using UnityEngine;
using UnityEngine.UI;

// ミニゲーム選択のチュートリアルクラス
public class MinGameSelectTutorial : MonoBehaviour {
	// インスタンス
	public static MinGameSelectTutorial Instance;
	public GameObject mainCanvsObj;
	public GameObject[] tutorialObj;
	public Button[] buttons;
	public GameObject[] arrowObj;

	// Use this for initialization
	void Awake () {
		// Only the first instance is kept, and a later copy destroys itself before any tutorial
		// setup runs.
		if (Instance != null) {
			Destroy (gameObject);
			return;
		} else {
			Instance = this;
		}

		// チュートリアルを終えているか
		if (PlayerDateManager.Instance.TutorialFlag1) {
			Destroy (arrowObj [0]);
			Destroy (arrowObj [1]);
			Destroy (gameObject);
			return;
		}

		// メインシーンから来たら
		if (GameManager.Instance.BeforeSceneName == "Main") {
			// 次の物を出す
			GameObject obj = Instantiate (tutorialObj [0]) as GameObject;
			// Coming from Main, the image chain starts at prefab 0 with next set to 1, and every
			// button stays disabled.
			obj.name = "Tutorial1_1";
			obj.GetComponent<MiniGameSlectTutorialImage> ().SetUp (1);

			// 一旦マップインベントリへのボタンを押せなく
			for (int i = 0; i < buttons.Length; i++) {
				buttons [i].enabled = false;
			}
			arrowObj [0].SetActive (true);
			arrowObj [1].SetActive (false);
		} else {
			// 一旦マップインベントリへのボタンを押せなく
			for (int i = 0; i < buttons.Length; i++) {
				buttons [i].enabled = false;
			}
			// マップインベントリへのボタンを押せるように
			buttons [2].enabled = true;
			// Otherwise only buttons[2] is re-enabled, and the second arrow is shown instead of
			// the first.
			arrowObj [1].SetActive (true);
			arrowObj [0].SetActive (false);
		}
	}

	// 次のチュートリアル画像
	public void NextImage(int num){
		// Image num spawns prefab num if it exists. For example, with three prefabs, num 1 and 2
		// spawn the next image, num 3 enables buttons[4], and larger values do nothing.
		if (num + 1 <= tutorialObj.Length) {
			GameObject obj = Instantiate (tutorialObj [num]) as GameObject;
			obj.name = "Tutorial1_" + (num + 1);
			obj.GetComponent<MiniGameSlectTutorialImage> ().SetUp (num + 1);
		} else if (num == tutorialObj.Length) {
			buttons [4].enabled = true;
		}
	}
}
