/*
 * Pans a camera by dragging. MoveStart records the touch's world point and the camera position
 * once per drag; each MoveUpdate moves the camera opposite to how far the finger has travelled
 * since then, then clamps it with MainCameraMoveLimit; MoveFinish ends the drag. Both MoveStart
 * and MoveUpdate read the first touch, so they need a finger on the screen.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {

	public GameObject cameraObj;	// 移動させるカメラオブジェクト

	Vector2 touchPos = new Vector2 (0.0f, 0.0f);		// タッチした位置
	Vector3 touchCameraPos = new Vector3 (0.0f, 0.0f, 0.0f);			// タッチしたときのカメラ自体の位置
	bool touchFlag = false;				// タッチ中かどうか
	public bool moveFlag;					// カメラ移動可能かどうか
	Camera cameraComp;
	MainCameraMoveLimit moveLimit;

	// Use this for initialization
	void Start () {
		cameraComp = gameObject.GetComponent<Camera> ();
		// MainCameraMoveLimit must sit on this same GameObject, because MoveUpdate calls it on
		// every drag frame.
		moveLimit = gameObject.GetComponent<MainCameraMoveLimit> ();
	}

	public bool MoveStart() {

		// クリック中に処理（タッチしたらカメラを移動）
		{
			if (!touchFlag) {
				//最初のタッチ情報を取得
				var touch = Input.touches [0];
				var touchX = touch.position.x;
				var touchY = touch.position.y;
				// The z value sets the depth for the conversion; on an orthographic camera x and y
				// do not depend on it.
				var vec = new Vector3( touchX, touchY, 10f );

				//ワールド座標に変更
				touchPos = (Vector2)Camera.main.ScreenToWorldPoint(vec);

				//現在のカメラポジションを得る		
				touchCameraPos = cameraObj.transform.position;

				touchFlag = true;
				// true is returned only on the call that starts a drag; later calls return false
				// until MoveFinish clears touchFlag.
				return true;
			}
		} 
		return false;
	}

	public bool MoveUpdate() {

		{
			// クリック中に処理（ドラッグしたらカメラを移動）		
			if (touchFlag) {

				//直接代入
				cameraObj.transform.position = touchCameraPos;

				//最初のタッチ情報を取得
				var touch = Input.touches [0];
				var touchX = touch.position.x;
				var touchY = touch.position.y;
				var vec = new Vector3( touchX, touchY, 10f );

				//ワールド座標に変更
				var pos = (Vector2)Camera.main.ScreenToWorldPoint(vec);

				// The camera was put back at its start position just above, so when cameraObj is
				// the main camera the world point and touchPos are measured with the same view and
				// the difference is the finger's travel alone.
				pos = pos - touchPos;		// ワールド座標ベースでのタッチ位置からの移動量

				pos = pos /1.0f;

				//マウスじゃないときは/100が必要らしい
				//でもしたら移動量がマウスに代入されてる値より小さくなり、カメラも動かないので/100は外した

				// カメラを移動する処理
				Vector3 cameraPos = new Vector3 (touchCameraPos.x - pos.x, touchCameraPos.y - pos.y, cameraObj.transform.position.z);
				// Subtracting the travel makes the scene follow the finger: a finger that moves
				// from world x 2 to x 3 puts the camera 1 unit left of where it started.
				cameraObj.transform.position = cameraPos;

				// The clamp runs after every move, so a drag never leaves the camera outside its
				// allowed area.
				moveLimit.CheckCameraPosition ();

				return true;
			}
		} 

		return false;
	}

	public bool MoveFinish() {

		// Ending a drag makes the next MoveStart take a new starting point; calls to MoveUpdate do
		// nothing until then.
		touchFlag = false;
		return false;

	}

}
