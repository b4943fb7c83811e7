/*
 * Per-frame touch state machine for the goods placement screen. A new touch first lets
 * SetGoodsPositionMaker check its placement buttons. Only while the room is magnified, one held
 * finger then drags the camera and two fingers pinch. Each handler returns the next state, which
 * modeDefault stores for the next frame.
 */
using UnityEngine;

public class SelectGoodsPositionMain : MonoBehaviour {

    public GameObject cameraMoveObj;
    public GameObject pinchObj;
    public GameObject setGoodsPosiotionMakerObj;

    //深さ優先設定によるカメラとの干渉問題用
    private SetGoodsPositionMaker maker;

    private enum MODE_STATE
    {
        NONE = -1,
        DEFAULT = 0,
        MENU = 1,
    }
    /// <summary>
    /// Starts as DEFAULT, the enum's zero value, so touch handling runs from the first frame.
    /// </summary>
    private MODE_STATE modeState;

    //タッチ状態
    private enum TOUCH_STATE
    {
        DEFAULT,
        CHECK,
        SINGLE,
        DOUBLE,
    }
    private TOUCH_STATE touchState;

    //判定用のタイマー
    private float checkTimer;


    private void Start()
    {
        // Fetched in Start, so maker is null until then.
        maker = setGoodsPosiotionMakerObj.GetComponent<SetGoodsPositionMaker>();
    }


    private void Update()
    {

        //ゲームに入ったらdefaultから
        if (modeState == MODE_STATE.DEFAULT)
        {
            modeDefault();
        }
    }


    private void modeDefault()
    {
        switch (touchState)
        {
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
    private TOUCH_STATE touchStateDefault()
    {
        //タッチしていない場合、defaultのまま
        if (Input.touchCount <= 0 && !Input.GetMouseButtonDown(0))
        {
            return TOUCH_STATE.DEFAULT;
        }

        //SetGoodsPositionMakerのタッチ判定処理
        maker.TouchCheck();

        //ルーム表示でないとカメラを移動できない
        if (!FurnituresDateManager.Instance.IsRoomMagnifyFlag)
        {
            return TOUCH_STATE.DEFAULT;
        }

        // Without a touch, a mouse click still reaches maker.TouchCheck. touchStateCheck reads
        // only touchCount, though, so it drops back to DEFAULT on the next frame.
        return TOUCH_STATE.CHECK;

    }
    private TOUCH_STATE touchStateCheck()
    {
        if (Input.touchCount <= 0)
        {
            checkTimer = 0.0f;
            return TOUCH_STATE.DEFAULT;
        }
        else if (Input.touchCount > 1)
        {
            checkTimer = 0.0f;
            return TOUCH_STATE.DOUBLE;
        }

        checkTimer += Time.deltaTime;
        // One finger must stay down for more than 0.05 s of accumulated frame time before dragging
        // starts. At a steady 60 fps that takes about four frames.
        if (checkTimer > 0.05f)
        {
            checkTimer = 0.0f;
            cameraMoveObj.GetComponent<CameraMove>().MoveStart();
            return TOUCH_STATE.SINGLE;
        }
        return TOUCH_STATE.CHECK;

    }
    private TOUCH_STATE touchStateSingle()
    {
        // Lifting the finger or adding a second one ends the drag with MoveFinish and goes to
        // DEFAULT, not straight to DOUBLE.
        if (Input.touchCount <= 0 || Input.touchCount > 1)
        {
            cameraMoveObj.GetComponent<CameraMove>().MoveFinish();
            return TOUCH_STATE.DEFAULT;
        }

        cameraMoveObj.GetComponent<CameraMove>().MoveUpdate();
        return TOUCH_STATE.SINGLE;

    }
    private TOUCH_STATE touchStateDouble()
    {
        // Stays in DOUBLE while PinchUpdate returns true, and returns to DEFAULT once it returns
        // false.
        if (pinchObj.GetComponent<Pinch>().PinchUpdate())
        {
            return TOUCH_STATE.DOUBLE;
        }


        return TOUCH_STATE.DEFAULT;

    }
}
