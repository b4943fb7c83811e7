/*
 * Tracks the first finger on the screen each frame and turns it into gesture data for other
 * scripts: the collider under the finger, the distance moved, how long it was held, the flick
 * speed and whether a tap happened. TouchForPanel converts the touch to world coordinates with the
 * main camera, stores it in touchNowPos, and passes control by touch phase to the Begin, Move,
 * Stationary or End handlers, which all update the same fields. After each frame the current point
 * becomes prevTouchPos, so each per-frame delta is measured against the previous frame. isTap and
 * isTouch are cleared at the start of every frame, so IsTap is true only on the frame the finger
 * lifts.
 */
using UnityEngine;

public class TouchManager : MonoBehaviour {
	//タッチした場所のコライダー情報を入れる
	Collider2D touchObject = null;

	//現在の速度
	private Vector2 velocity = new Vector2(0.0f,0.0f);

	//フリックの速さのベクトルの長さ
	private float velocityValue;
	
	//タッチした一点目の情報
	private Vector2 touchStartPos = new Vector2(0.0f, 0.0f);
	
	//一つ前のフレームのタッチしていた位置
	private Vector2 prevTouchPos = Vector2.zero;

	//現在の指の位置
	private Vector2 touchNowPos= Vector2.zero;
	
	//指が動いた距離
	private float moveDistance = 0.0f;

	//スワイプしたオブジェクト上で指が動いた距離
	private float moveDistanceOnObject = 0.0f;
	
	//指が動かなかったときのみシングルタップの場所
	private Vector2 tapPos = Vector2.zero;
	
	//指を押しているかどうか
	private bool isTouch = false;
	
	//指で押されている秒数
	private float touchTime;

	//指でタップされたら
	private bool isTap = false;

	void Update () {
		//スマホの場合のみ
		TouchForPanel();

		//タッチしているオブジェクトの名前を表示（確認用）
		if(touchObject)
		{
			Debug.Log( touchObject.name );
		}
	}

	//タッチやフリックして命令する関数（スマホ用）
	void TouchForPanel()
	{
		//毎フレーム初期化
		isTap = false;
		// Clearing isTouch here is what makes GetVelocity return zero on frames with no finger
		// down.
		isTouch = false;

		//タッチされていない
		if(Input.touchCount <= 0)
		{
			//毎フレーム初期化
			this.velocity = Vector2.zero;
			// With no finger down, speed, distances and the remembered collider are cleared, but
			// touchTime and tapPos keep their last values, so the getters still report the last
			// gesture's length and tap point.
			this.velocityValue = 0.0f;
			this.touchObject = null;
			this.moveDistance = 0.0f;
			this.moveDistanceOnObject = 0.0f;
			return;
		}
		//タッチ数が1以上でタッチされている
		else
		{
			//指で押しているときは反応する
			isTouch = true;

			//指で押した情報、
			Touch touch = Input.GetTouch(0);

			//スマホ画面をクリックしたときタッチ座標をワールド座標に代入
			Vector2 currentTouchPos = (Vector2)Camera.main.ScreenToWorldPoint(touch.position);

			// This is set before the phase handlers run because they read the field rather than
			// their parameter, while prevTouchPos still holds last frame's point.
			touchNowPos = currentTouchPos;

			//指がどうなっているか
			switch(touch.phase)
			{
				//押し始め
				case TouchPhase.Began:
					TouchBegin(currentTouchPos);
					break;

				case TouchPhase.Moved:
					TouchMove(currentTouchPos);
					break;

				case TouchPhase.Stationary:
					TouchStationary();
					break;

				case TouchPhase.Ended:
					TouchEnd(currentTouchPos);
					break;

				case TouchPhase.Canceled :
					// A cancelled touch only forgets the collider; distances and speed are cleared
					// on the next frame with no touch.
					this.touchObject = null; 
					break;
			}
			
			//今の座標を一つ前の座標に代入
			this.prevTouchPos = currentTouchPos;
		}
	}
	
	//タッチ開始時の処理
	void TouchBegin(Vector2 touchPos)
	{
		//タップしたときのゲームオブジェクトを見る
		CheckTouchObject(touchPos);
		
		//指で押した座標を函数に代入
		touchStartPos = touchPos;
		// Setting the previous and current points to the start point makes the first Move frame
		// measure from here, and zeroing velocityValue makes CalcVelocity take its first sample
		// without averaging.
		prevTouchPos = touchPos;
		touchNowPos = touchPos;
		touchTime = 0.0f;
		moveDistance = 0.0f;
		velocity = Vector2.zero;
		velocityValue = 0;
		moveDistanceOnObject = 0.0f;
	}
	
	//タッチ中の処理
	void TouchMove(Vector2 touchPos)
	{
		//タップしたときのゲームオブジェクトを見る
		CheckTouchObject(touchPos);
		
		//スワイプしたときのオブジェクトの上で指が動いた距離を計算する
		CalcMoveDistanceOnObject();
		
		//フリックの速度を計算する
		CalcVelocity();
		
		//フリックの速さを表示
		Debug.Log("指の速さ:" + velocityValue);
		
		//タッチしているときも指で押されている秒数を計測
		touchTime += Time.deltaTime;

		//指の動いた距離を表示
		moveDistance += Vector2.Distance(touchNowPos, prevTouchPos);
		// This sums path length, not displacement: a finger that goes 1 unit right and 1 unit back
		// gives 2, even though it ends where it started.
		Debug.Log("指の動いた距離:" + moveDistance );

		//オブジェクトの上で指が動いた距離を表示
		Debug.Log("オブジェクト上で動いた距離:" + moveDistanceOnObject);
	}
	
	//タッチの直後とかでタッチ座標がかわらない時
	void TouchStationary()
	{
		//タップしたときのゲームオブジェクトを見る
		CheckTouchObject(touchNowPos);

		//スワイプしたときのオブジェクトの上で指が動いた距離を計算する
		CalcMoveDistanceOnObject();

		//指で押されている秒数を計測
		touchTime += Time.deltaTime;

		//フリックの速さを0とする
		this.velocity = Vector2.zero;
		// A resting finger counts as zero speed, and the zero average also makes the next
		// CalcVelocity start a fresh average.
		this.velocityValue = 0.0f;
	}
	
	//タッチ終了時の処理
	void TouchEnd(Vector2 touchPos)
	{
		//タップしたときのゲームオブジェクトを見る
		CheckTouchObject(touchPos);
		
		//オブジェクトの上で指が動いた距離を計算する
		CalcMoveDistanceOnObject();
		
		//フリックの速度を計算する
		CalcVelocity();
		
		//フリックの速さを表示
		Debug.Log("指の速さ:" + velocity.sqrMagnitude);
		
		//「シングルタップ」の判定
		bool isSingleTap = (touchTime < 0.1f);
		//指の移動量を計算
		bool isSmallMoveFinger = (Vector2.Distance(touchPos, touchStartPos) < 0.1f);
		//シングルタップ判定が出た時
		if(isSingleTap && isSmallMoveFinger)
		{
			// A tap needs both a hold under 0.1 s and an end point within 0.1 world units of the
			// start; touchTime only grows in Move and Stationary frames, so a 0.05 s press that
			// drifts 0.03 units counts as a tap, while a 0.2 s press does not.
			isTap = true;
			tapPos = touchNowPos;
			Debug.Log("TapOK");
		}
	}
	
	//速度を計算する
	void CalcVelocity()
	{
		// This is in world units per second: moving 0.2 units in a 0.02 s frame gives 10.
		velocity = (touchNowPos - prevTouchPos) /Time.deltaTime;
		
		if(velocityValue == 0.0f)
		{
			velocityValue = velocity.sqrMagnitude;
		}
		else
		{
			// This keeps a running mean of squared speed that halves the weight of older samples:
			// after a first sample of 100 and then 36 the value is 68; an average of exactly zero
			// restarts the mean from the next sample.
			velocityValue = (velocityValue + velocity.sqrMagnitude) * 0.5f;
		}
	}

	//タッチした瞬間に当たり判定のあるオブジェクトの上で指が動いた距離を計算する
	void CalcMoveDistanceOnObject()
	{
		// Distance on an object adds up only while a collider is remembered, and drops back to
		// zero as soon as none is.
		if(touchObject != null)
		{
			moveDistanceOnObject += Vector2.Distance(touchNowPos,prevTouchPos);
		}
		else
		{
			moveDistanceOnObject = 0.0f;
		}
	}

	//タッチした瞬間にどんな当たり判定のあるオブジェクトに触れたか判定する
	void CheckTouchObject(Vector2 touchPos)
	{
		// This probes touchNowPos, which every caller has already set to the same point it passes
		// in.
		Collider2D co = Physics2D.OverlapPoint(touchNowPos);
		// When the point hits nothing, the earlier collider is kept, so the object first touched
		// stays current as the finger slides off it until the touch ends or is cancelled.
		touchObject = co == null ? touchObject : co; 
	}

	//タッチやフリックして命令する関数(マウス用)
	void TouchForMouse()
	{
		//指で押した瞬間のみ反応する
		isTouch = false;
		
		//指で押されている秒数値を格納する
		float timer = Time.deltaTime;
		
		//フリックの速度を0で初期化する
		velocity = Vector2.zero;
		
		//スマホ画面をクリックしたときタッチ座標をワールド座標に代入
		Vector2 currentTouchPos = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
		
		//指で画面を押したとき
		if(Input.GetButtonDown("Fire1"))
		{
			//指が押されていたら
			if(isTouch)
			{
				return;
			}
			
			//指が押された位置を取得
			touchObject = Physics2D.OverlapPoint(currentTouchPos);
			
			//指が押された位置に何も無ければ
			if(touchObject == null)
			{
				// touchStartPos and isTouch are only set when the press lands on a collider.
				return;
			}
			
			//ここ到達していたら、タップは正常にできていると判断。
			
			//指で押した座標を函数に代入
			touchStartPos = currentTouchPos;
			
			//指が押されている判定とする
			isTouch = true;
		}
		
		//isTouch判定がtrueのとき
		if(isTouch)
		{
			Debug.Log("touch"); //デバッグ：指で画面を押した情報
			
			//指で押されている秒数を計測
			touchTime += Time.deltaTime;
		}
	}

	//タッチしたゲームオブジェクトの情報を返す
	public Collider2D GetTouchObject()
	{
		return touchObject;
	}

	//指の速度を返す
	public Vector2 GetVelocity()
	{
		// The velocity is reported only on frames where a finger was down; otherwise zero is
		// returned.
		if(isTouch)
		{
			return velocity;
		}
		else
		{
			return new Vector2(0.0f,0.0f );
		}
	}

	//指の速度のベクトルの長さを返す
	public float GetVelocityValue()
	{
		return velocityValue;
	}

	//タッチされていた時間を返す
	public float GetTouchTime()
	{
		return touchTime;
	}

	//指でタップされたかどうか
	public bool IsTap()
	{
		return isTap;
	}

	//タップされていたら、タップされている座標を返す
	public Vector2 GetTapPos()
	{
		return tapPos;
	}

	//指が動いた距離を返す
	public float GetMoveDistouce()
	{
		return moveDistance;
	}

	//オブジェクト上で指が動いた距離を返す
	public float GetMoveDistanceOnObject()
	{
		return moveDistanceOnObject;
	}
}
