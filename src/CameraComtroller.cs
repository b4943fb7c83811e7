/*
 * Each frame, runs the pinch-zoom step before the drag-pan step. It takes both components from
 * objects assigned in the Inspector, so those objects must carry a Pinch and a CameraMove.
 */
using UnityEngine;

public class CameraComtroller : MonoBehaviour {

	public GameObject pinchObj;			// ピンチイン/ピンチアウトの処理をするクラス
	public GameObject cameraMoveObj;	// カメラの移動を操作するクラス
	Pinch pinchComp;
	CameraMove cameraMoveComp;

	bool pinchFlag;
	bool moveFlag;

	// Use this for initialization
	void Start () {
		pinchComp = pinchObj.GetComponent<Pinch> ();
		cameraMoveComp = cameraMoveObj.GetComponent<CameraMove> ();

		pinchFlag = false;
		moveFlag = false;
	}
	
	// Update is called once per frame
	void Update () {

		// ピンチイン/ピンチアウト 移動操作の処理
		pinchFlag = pinchComp.PinchUpdate ();

		// マウス/タッチ 移動操作の処理
		moveFlag = cameraMoveComp.MoveUpdate ();

	}
}
