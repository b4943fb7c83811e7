/*
 * Runs tutorial 3, but only while it is unfinished and the selected goods are SPECIAL-size
 * furniture. Awake checks the flag and Start checks the goods, and any failed check destroys both
 * this object and tutorialObj. A touch reported for "Tutorial" then marks the furniture in use,
 * records tutorial 3 as done and loads Main.
 */
using UnityEngine;

public class CameraControllerTutorial : MonoBehaviour {
	// 送るもののデータ
	public SelectGoodsDateCatcher goodsDate;
	public GameObject tutorialObj;
	public GameObject tutorial1Obj;

	void Awake(){
		// もうしているかどうか
		if (PlayerDateManager.Instance.TutorialFlag3) {
			Destroy (tutorialObj);
			Destroy (this.gameObject);
			return;
		}
	}

	private void Start(){
		// 家具じゃなかったら
		if (goodsDate.GoodsType != GoodsSelect.GOODS_TYPE.FURNITURE) {
			Destroy (tutorialObj);
			Destroy (this.gameObject);
			return;
		}
		// SPECIALサイズ以外は消す
		if (FurnituresDateManager.Instance.GetFurnitureSize (goodsDate.GoodsID) 
			!= FurnitureSize.FURNITURE_SIZE.SPECIAL) {
			Destroy (tutorialObj);
			Destroy (this.gameObject);
			return;
		}
	}

	void Update(){
		GameObject touchObj = TouchCollider2DManager.Instance.GetTouchGameObject("Tutorial");
		if (touchObj) {
			Destroy (tutorialObj);
			FurnituresDateManager.Instance.SetIsUsing (goodsDate.GoodsID, true);
			PlayerDateManager.Instance.FinTutorial (3);
			GameManager.Instance.LoadLevel ("main", "Main", 0.3f);
		}
	}
}
