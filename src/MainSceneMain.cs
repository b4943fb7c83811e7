/*
 * Drives touch handling in the main room. Each frame the current canvas decides the mode, and only
 * in the default mode does a four-state touch machine run. That machine turns a tap on a cat into
 * the cat's own reaction, and, when the room is magnified, turns a one-finger drag into a camera
 * move and a two-finger touch into a pinch. A tap on a cat also starts a hold check, which opens
 * the shot canvas after the same cat has been held for more than two seconds. touchState keeps its
 * value between frames, so the machine resumes where it stopped once the mode is default again.
 */
using UnityEngine;
using UnityEngine.UI;

// シーンMainの管理クラス
public class MainSceneMain : MonoBehaviour {

	private enum MODE_STATE {
		NONE = -1,	// なし
		DEFAULT = 0, // 通常
		MENU = 1,    // メニューオープン
		GETITEM = 2, // ねこがおもちゃを噛む
		GETSTAMP = 3, // ねこがスタンプを噛む
	};

	public enum NEKO_ACTION {
		DEFAULT = 0,
		GETITEM = 1,
		GETSTAMP = 2,
	};

	private enum TOUCH_STATE {
		DEFAULT = 0, // 通常
		CHECK = 1,   // チェック状態
		SINGLE = 2,  // 部屋の移動
		DOUBLE = 3,  // 部屋の拡大縮小
	};

	/// <summary>
	/// Rebuilt every frame in Update from the canvas type; only MENU, GETSTAMP and DEFAULT are ever
	/// assigned here.
	/// </summary>
	private MODE_STATE modeState;
	private TOUCH_STATE touchState;

	public CameraMove cameraMove;
	public Pinch pinch;

	private float checkTimer;


	private bool nekoTouch; // ねこがタッチされたかどうかのフラグ
	public float nekoTouchTimer;
	private GameObject touchNekoObj; // タッチしたねこのオブジェクト

	// 撮影モード導入時
	bool moveFlag;
	public GameObject nekoShotObj; // 撮影モードのオブジェクト


	// Update is called once per frame
	void Update ()
	{

		if ( MainSceneCanvesManager.Instance.NowSceneType == MainSceneCanvesManager.MAINSCENECANVAS_TYPE.MENU ) {
			modeState = MODE_STATE.MENU;
		}
		else if ( MainSceneCanvesManager.Instance.NowSceneType == MainSceneCanvesManager.MAINSCENECANVAS_TYPE.STAMP ) {
			modeState = MODE_STATE.GETSTAMP;
		}
		else {
			modeState = MODE_STATE.DEFAULT;
		}

		// While a menu or stamp canvas is open the touch machine does not advance, so touchState
		// stays as it was until the canvas closes.
		if ( modeState == MODE_STATE.DEFAULT ) {
			modeDefault();
		}

		if ( nekoTouch == true && modeState == MODE_STATE.DEFAULT ) {
			CheckNekoTouchTime();
		}

	}
 	/* モード通常 */
	private void modeDefault() {
		// Each handler returns the state for the next frame, so one step of the machine runs per
		// frame.
		switch (touchState) {
		case TOUCH_STATE.DEFAULT:
			touchState = touchStateDefault();
			break;
		case TOUCH_STATE.CHECK:
			touchState = touchStateCheck();
			break;
		case TOUCH_STATE.SINGLE:
			touchState = touchStateSingle();
			break;
		case TOUCH_STATE.DOUBLE:
			touchState = touchStateDouble();
			break;
		}
	}

	/* タッチ状態通常 */
	private TOUCH_STATE touchStateDefault() {

		// タッチされたかの判定
		if ( !Input.GetMouseButtonDown(0) && Input.touchCount <= 0 ) {
			return TOUCH_STATE.DEFAULT;
		}

		// A new press that lands on a collider in the Neko layer triggers that cat's tap reaction;
		// if the reaction reports a stamp, the stamp count goes up and the stamp canvas opens.
		GameObject touchedGameObj = TouchCollider2DManager.Instance.GetTouchGameObject( "Neko" );
		if ( touchedGameObj != null ) {
			NEKO_ACTION action = touchedGameObj.GetComponent<NekoObject>().OnTapAction();
			if ( action == NEKO_ACTION.GETSTAMP ) {
				// スタンプ カウントを増やす
				StampDateManager.Instance.AddStamp();
				MainSceneCanvesManager.Instance.OpenCanvas(MainSceneCanvesManager.MAINSCENECANVAS_TYPE.STAMP);
			}
			// Remembered so the hold check can require that the same cat stays under the finger.
			touchNekoObj = touchedGameObj;
			nekoTouch = true;
		}

		// シングルタッチ
		if ( FurnituresDateManager.Instance.IsRoomMagnifyFlag == false ) {
			// Dragging and pinching only happen while the room is magnified; otherwise every press
			// ends back in DEFAULT.
			return TOUCH_STATE.DEFAULT;
		}
		return TOUCH_STATE.CHECK;
	}

	/* タッチ状態チェック */
	private TOUCH_STATE touchStateCheck() {

		// タッチされていない
		if ( Input.touchCount <= 0 ) {
			// Only touches are counted in this state, so a press that came from a mouse click
			// returns to DEFAULT on the next frame.
			checkTimer = 0;
			return TOUCH_STATE.DEFAULT;
		}
		// マルチタッチ
		if ( Input.touchCount > 1 ) {
			checkTimer = 0;
			return TOUCH_STATE.DOUBLE;
		}

		checkTimer += Time.deltaTime;

		// One finger must stay down for more than 0.05 seconds before the camera starts to move;
		// at 60 frames per second that is the fourth frame, at about 0.067 s, so quick taps do not
		// nudge the room.
		if (checkTimer > 0.05f) {
			cameraMove.MoveStart();
			checkTimer = 0;
			return TOUCH_STATE.SINGLE;
		}

		return TOUCH_STATE.CHECK;
	}

	/* タッチ状態シングルタッチ */
	private TOUCH_STATE touchStateSingle() {
		// タッチされていない
		if ( Input.touchCount <= 0 || Input.touchCount > 1 ) {
			// Lifting the finger or adding a second one ends the drag; a second finger then passes
			// through DEFAULT and CHECK before pinching begins.
			cameraMove.MoveFinish();
			return TOUCH_STATE.DEFAULT;
		}
		cameraMove.MoveUpdate();
		return TOUCH_STATE.SINGLE;
	}

	/* タッチ状態 Pinch */
	private TOUCH_STATE touchStateDouble() {
		// PinchUpdate reports whether the pinch is still going; once it returns false the machine
		// goes back to DEFAULT.
		if ( pinch.PinchUpdate() ) {
			return TOUCH_STATE.DOUBLE;
		}

		return TOUCH_STATE.DEFAULT;
	}

	/*　ねこを2秒間タッチしていたら */
	private void CheckNekoTouchTime() {

		// The hold-to-shoot gesture stays off until this tutorial flag is set; until then
		// nekoTouch stays true and this method returns early every frame.
		if (PlayerDateManager.Instance.TutorialFlag5 == false) {
			return;
		}

		// タッチしていない
		if ( Input.touchCount <= 0 && !Input.GetMouseButton(0) ) {
			nekoTouch = false;
			nekoTouchTimer = 0;
			return;
		}
	
		GameObject nowTouchNekoObj = null;
		Vector2 touchpos = new Vector2();
		
		int mask = LayerMask.GetMask("Neko");
		
		// モバイル
		if ( Input.touchCount > 0 ) {
			// Only touch input is hit-tested, so holding the mouse button alone leaves
			// nowTouchNekoObj null and the else branch cancels the hold.
			Touch touch = Input.GetTouch(0);
			touchpos = (Vector2)Camera.main.ScreenToWorldPoint(touch.position);
			Collider2D pointCol = Physics2D.OverlapPoint(touchpos, mask);
			if ( pointCol ) {
				nowTouchNekoObj = pointCol.transform.gameObject;
			}
		}
		
		// Time only adds up while the first touch stays on the cat that was tapped; moving onto
		// another cat or off the cat resets the timer.
		if ( nowTouchNekoObj != null && touchNekoObj == nowTouchNekoObj ) {
			nekoTouchTimer += Time.deltaTime;
			if ( nekoTouchTimer > 2.0f ) {
				nekoTouch = false;
				nekoTouchTimer = 0; 
				Vector3 nekoShotPos = new Vector3(touchpos.x, touchpos.y);
				MainSceneCanvesManager.Instance.OpenCanvas(MainSceneCanvesManager.MAINSCENECANVAS_TYPE.SHOT);
				
				NekoObject nekoObj = nowTouchNekoObj.GetComponent<NekoObject> ();
				// A GoodsID of -1 means the cat has no toy, so toy ID 0 is passed; otherwise the
				// goods ID is converted to a toy ID first.
				if ( nekoObj.GoodsID == -1 ) {
					nekoShotObj.GetComponent<NekoShotMain>().Open( nowTouchNekoObj.GetComponent<NekoObject>().NekoID, 0,nekoObj.PoseID, nekoShotPos );
				}
				else {
					nekoShotObj.GetComponent<NekoShotMain>().Open( nowTouchNekoObj.GetComponent<NekoObject>().NekoID, GoodsDateManager.Instance.GetToyID(nekoObj.GoodsID),nekoObj.PoseID, nekoShotPos);
				}
			}
		}
		else {
			nekoTouch = false;
			nekoTouchTimer = 0;
		}

		

	}
}
