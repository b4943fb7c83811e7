/*
 * Pinch-zooms a camera with two fingers through a small state machine. In UP, a second finger
 * records the finger distance and the world point between them, then switches to PINCH in the same
 * call. In PINCH, each frame scales the orthographic size by the change in finger distance since
 * the last frame, clamps it, shifts the camera toward or away from the recorded centre, and clamps
 * the position. PinchUpdate returns true while pinching.
 */
using UnityEngine;

public class Pinch : MonoBehaviour
{
	public GameObject cameraObj;	// ピンチイン/アウト処理をするカメラ

	Camera 		 	camera; //カメラコンポーネント
	OrthographicSizeLimit	orthographicSizeLimit;
	MainCameraMoveLimit moveLimit;
	/// <summary>
	/// This field starts at 0, which is UP, so the first call already waits for two fingers.
	/// </summary>
	PINCH_STATE 	pinchState; //ピンチ処理のためのステートを管理
	/// <summary>
	/// NONE means no change is pending.
	/// </summary>
	PINCH_STATE 	pinchStateNext = PINCH_STATE.NONE; //次のステートを格納
	float 			pinchLength; //2本の指の距離を格納
	Vector2 		center;

	enum PINCH_STATE {
		NONE = -1, // 無し状態
		UP,
		PINCH,	// ピンチ状態
	};


	// Use this for initialization
	void Start()
	{
		// The camera comes from cameraObj, but both limit components must sit on this GameObject.
		camera = GetCameraComponent(cameraObj); //カメラコンポーネント取得
		orthographicSizeLimit = GetComponent<OrthographicSizeLimit>();
		moveLimit = GetComponent<MainCameraMoveLimit>();
	}



	//カメラコンポーネントの取得
	Camera GetCameraComponent(GameObject obj)
	{
		return obj.GetComponent<Camera>();		//カメラコンポ返す
	}

	//中心点を変換する関数
	Vector2 convertCentertoWorld(Vector2 pos)
	{
		//スクリーン座標をワールド座標に変換して受け取る
		Vector3 worldPos = camera.ScreenToWorldPoint(new Vector3(pos.x, pos.y, 0));
		// Depth is 0, which does not matter for x and y on an orthographic camera.
		return new Vector2 (worldPos.x, worldPos.y);
	}


	// Update is called once per frame
	public bool PinchUpdate()
	{
		Touch t1 = new Touch();		//指情報の置き場1
		Touch t2 = new Touch();		//指情報の置き場2


		//ステート変更でここだけ実行


		//各セット
		switch( pinchState )
		{
		//初期状態
		case PINCH_STATE.UP:
			if(Input.touchCount > 1)
			{//画面上に指2つある
				t1 = Input.GetTouch(0);			//ここで１つ目の指情報を置く
				t2 = Input.GetTouch(1);			//ここで２つ目の指情報を置く
				pinchLength = Vector2.Distance(t1.position, t2.position); //１本目から２本目の距離
				center = (t1.position + t2.position) * 0.5f; //２本の中心を計算して格納
				// The centre is fixed when the pinch begins and is used unchanged for every frame
				// of that pinch.
				center = convertCentertoWorld(center); //2本の指の中心ワールド座標を格納
				// The switch happens in this same call, so zooming starts this frame, with a ratio
				// of 1 until the fingers move.
				pinchStateNext = PINCH_STATE.PINCH; //次のステートをピンチ状態に
			}
			break;
		//ピンチ状態
		case PINCH_STATE.PINCH:
			if(Input.touchCount < 2)
			{
				// With fewer than two fingers, the second switch below runs UP and never calls
				// GetTouch(1).
				pinchStateNext =  PINCH_STATE.UP;
			}
			break;
		default:
			break;
		}	

		//ステートチェンジがあった時
		while( pinchStateNext != PINCH_STATE.NONE )
		{
			//新ステート代入
			pinchState = pinchStateNext;
			//次のステート初期化
			pinchStateNext = PINCH_STATE.NONE;
		}




		//現ステートでここだけ実行


		//現在のState状態で条件分岐
		switch( pinchState )
		{
		//初期
		case PINCH_STATE.UP:

			//ピンチ状態だったらここは実行しない！
			break;
		//ピンチ状態
		case PINCH_STATE.PINCH:

			t1 = Input.GetTouch(0);
			t2 = Input.GetTouch(1);

			float pinchNowLength = Vector2.Distance(t1.position, t2.position); //今の指の長さを格納
			// If the fingers were 200 px apart last frame and 250 px now, the ratio is 1.25 and a
			// size of 5 becomes 4, which zooms in; the stored length is then updated so each frame
			// compares only with the one before.
			float pinchSpecificValue = pinchNowLength / pinchLength; //倍率を格納
			pinchLength = pinchNowLength; //今の長さにしとく
			//倍率分だけorthographicSizeを割る

			camera.orthographicSize /= pinchSpecificValue;

			//orthographicSizeLimitの措置
			orthographicSizeLimit.CheckLimit ();


			//ピンチ化の中心位置を矯正、倍率分だけ中心位置の移動幅を割って距離を出す
			Vector2 localPos = new Vector2(camera.transform.localPosition.x, camera.transform.localPosition.y);
			Vector2 sa = center - localPos;
			//うまく移動できた、少なすぎると中心座標が変わったようにみえるし、大きすぎると中心座標が変わらないよう見える

			//少なすぎると中心変わりそうに見える理由、
			//#実線の長さ	100 / 	1.5(1回目) =  	66.66
			//#実線の長さ	66.66 / 1.25(2回目) = 	53.328
			//#実線の長さ	88 / 	1.5(1回目) =   	58.66
			//#実線の長さ	58.66 / 1.25(2回目) = 	46.928
			//#実線の長さ	100 / 	1.25(1回目) =  	80.00
			//#実線の長さ	80.00 / 1.25(2回目) = 	64.00
			//#実線の長さ	88 / 	1.25(1回目) =	70.40
			//#実線の長さ	70.40 / 1.25(2回目) = 	56.32
			//これだと/2では全然中心じゃないので、それが少し中心よっている状況になっているのが理由っぽい
			//一回でも実値踊りきられながったらその分移動量が中心位置に届きません
			//#実線の長さ	100 / 	1.5(1回目) =  	66.66
			//#実線の長さ	50 / 	1.25(2回目) = 	40

			pinchSpecificValue = 1 -pinchSpecificValue;

			// sa becomes the offset to the centre times (1 − ratio): with the centre 2 units right
			// and a ratio of 1.25, sa is −0.5 and the camera moves 0.5 toward it; with a ratio of
			// 0.8 it moves 0.4 away.
			sa *= pinchSpecificValue;
			//カメラの位置から差分んぷして新たにカメラの位置
			camera.transform.localPosition -= new Vector3(sa.x,sa.y,0.0f);


			//倍率変化で移動したカメラが移動範囲を越えないように位置を補正する
			moveLimit.CheckCameraPosition();
			break;
		default:
			Debug.Log("Errer PINCH STATE");
			break;
		}


		// The caller reads true for every frame that ends in the pinch state, including the frame
		// it begins.
		if (pinchState == PINCH_STATE.PINCH) {
			return true;
		} else {
			return false;
		}
	}
}
