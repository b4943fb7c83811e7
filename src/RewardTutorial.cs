/*
 * Drives the reward-screen tutorial. If tutorial 1 is unfinished, Awake disables every button,
 * hides the arrow and marks tutorial 5 finished. Once the reward object becomes inactive, Update
 * spawns the first image, and each tapped RewardTutorialImage calls NextImage to spawn the next.
 * After the last image, buttons[2] and the arrow are enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardTutorial : MonoBehaviour {
	public static RewardTutorial Instance;
	// 報酬のスクリプトのゲームオブジェクト
	public GameObject miniGameRewardObj;
	public GameObject[] tutorialObj;
	public Button[] buttons;
	public GameObject arrowObj;

	/// <summary>
	/// Set after the first image spawns, so Update spawns it only once.
	/// </summary>
	private bool flag = false;

	// Use this for initialization
	void Awake () {
		if (Instance != null) {
			Destroy (gameObject);
			return;
		} else {
			Instance = this;
		}

		// チュートリアルを終えているか
		if (PlayerDateManager.Instance.TutorialFlag1) {
			Destroy (arrowObj);
			Destroy (gameObject);
			return;
		}

		// 一旦ボタンを押せなく
		for (int i = 0; i < buttons.Length; i++) {
			buttons [i].enabled = false;
		}
		arrowObj.SetActive (false);

		// 5が終わったよ
		PlayerDateManager.Instance.FinTutorial (5);
	}

	void Update () {
		if (!miniGameRewardObj.activeSelf && flag == false) {
			// 次の物を出す
			GameObject obj = Instantiate (tutorialObj [0]) as GameObject;
			obj.name = "Tutorial1_1";
			obj.GetComponent<RewardTutorialImage> ().SetUp (1);

			flag = true;
		}
	}

	// 次のチュートリアル画像
	public void NextImage(int num){
		if (num + 1 <= tutorialObj.Length) {
			GameObject obj = Instantiate (tutorialObj [num]) as GameObject;
			obj.name = "Tutorial1_" + (num + 1);
			obj.GetComponent<RewardTutorialImage> ().SetUp (num + 1);
		} else if (num == tutorialObj.Length) {
			// カメラコントローラーへ送るボタンを押せるように
			buttons [2].enabled = true;
			arrowObj.SetActive (true);
		}
	}
}
