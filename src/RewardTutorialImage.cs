/*
 * Shows one tutorial image in the Tutorial sorting layer. After a 0.5-second delay that blocks
 * instant taps, a touch on this object asks RewardTutorial to spawn image next and then destroys
 * itself.
 */
using UnityEngine;

public class RewardTutorialImage : MonoBehaviour {
	// 次読み込む番号
	private int next;
	// タイマー
	private float Timer = 0.5f;

	// 元より若干前側で描写する
	void Start () {
		this.gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Tutorial";
	}

	// Update is called once per frame
	void Update () {
		// タイマーが回っている間は処理しない（すぐに押例が無いように）
		if (Timer > 0) {
			Timer -= Time.deltaTime;
		} else {
			// タッチしたアイテムを取得
			GameObject touchObj =
				TouchCollider2DManager.Instance.GetTouchGameObject("Tutorial");

			// nullじゃなかったら、かつ、タッチオブジェクトと一致したら
			if (touchObj == this.gameObject) {
				// 次の画像を出して自身を消す
				RewardTutorial.Instance.NextImage (next);
				Destroy (this.gameObject);

				return;
			}
		}
	}

	public void SetUp(int _next){
		next = _next;
	}
}
