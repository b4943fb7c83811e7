/*
 * Moves the reward sparkle along three timed segments and then asks the reward controller to fade
 * in. MoveStart resets the state and flags a mode change. Each Update first advances the mode when
 * that flag is set, running the matching Init method, and then steps the current segment. A
 * segment that runs out of time clamps its timer, lands exactly on its end point and flags the
 * next change, so the next segment starts on the following frame. The first segment is a straight
 * line from startPos1 to endPos1; the second and third are parabolas whose vertex is endPos2.
 */
using UnityEngine;

/// <summary>
/// アイテム取得(キラキラ)
/// </summary>
public class MiniGameRewardBall : MonoBehaviour {

    /// <summary>
    /// Modes advance by adding one, so the declaration order is the playback order; MAX marks the
    /// finish.
    /// </summary>
    enum MOVE_MODE
    {
        NONE,
        FIRST,
        SECOND,
        THIRD,
        MAX
    }

    public Vector2 startPos1 = new Vector2(0, 0);
    public Vector2 endPos1;
    public Vector2 endPos2;
    public Vector2 endPos3;
    public float moveTime1;
    public float moveTime2;
    public float moveTime3;

    public MiniGameReward reward;

    private MOVE_MODE mode;

    float moveX;    // x軸移動量
    float moveY;    // y軸移動量
    /// <summary>
    /// Coefficient of the parabola y = A·x² used by the second and third segments, with x and y
    /// measured from endPos2.
    /// </summary>
    float A;

    float timer;

    bool isMoveFlag;        // 移動開始フラグ
    bool isChengeMoveMode;  // 次動きに遷移するフラグ

    void Awake()
    {
        timer = 0;
        isMoveFlag = false;
        isChengeMoveMode = false;
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!isMoveFlag)
            return;

        // 動きの遷移
        if(isChengeMoveMode)
        {
            ChengeMoveMode();
            
        }

        switch(mode)
        {
            case MOVE_MODE.FIRST:
                MoveFirst();
                break;

            case MOVE_MODE.SECOND:
                MoveSecond();
                break;

            case MOVE_MODE.THIRD:
                MoveThird();
                break;

            // Reached in the same frame that ChengeMoveMode enters MAX. With isMoveFlag cleared,
            // the early return in Update stops every later call, so FADE_IN is sent once.
            case MOVE_MODE.MAX:
                isMoveFlag = false;
                reward.ChengeMode(MiniGameReward.ANIMA_MODE.FADE_IN);
                break;
        }
    }

    /// <summary>
    /// 移動開始検知
    /// </summary>
    public void MoveStart()
    {
        timer = 0;
        isMoveFlag = true;
        isChengeMoveMode = true;
        mode = MOVE_MODE.NONE;
    }

    /// <summary>
    /// 動き方の変更
    /// </summary>
    private void ChengeMoveMode()
    {
        mode = mode + 1;
        isMoveFlag = true;
        isChengeMoveMode = false;
        timer = 0;

        switch (mode)
        {
            case MOVE_MODE.FIRST:
                InitMoveFirst();
                break;

            case MOVE_MODE.SECOND:
                InitMoveSecond();
                break;

            case MOVE_MODE.THIRD:
                InitMoveThird();
                break;

            case MOVE_MODE.MAX:
                isMoveFlag = false;
                break;
        }
    }

    /// <summary>
    /// モードファーストの初期化
    /// </summary>
    private void InitMoveFirst()
    {
        timer = 0;
        // Per-second velocity; timer times this gives the offset from startPos1.
        moveX = (endPos1.x - startPos1.x) / moveTime1;
        moveY = (endPos1.y - startPos1.y) / moveTime1;
   }

    /// <summary>
    /// モードファースト
    /// </summary>
    private void MoveFirst()
    {
        timer += Time.deltaTime;

        if (timer > moveTime1)
        {
            timer = moveTime1;
            isChengeMoveMode = true;
            
        }

        float x = moveX * timer;
        float y = moveY * timer;

        gameObject.transform.position = new Vector3(startPos1.x + x, startPos1.y + y, 0);
    }

    /// <summary>
    /// モードセカンド初期化
    /// </summary>
    private void InitMoveSecond()
    {
        moveX = (endPos2.x - endPos1.x) / moveTime2;
        A = (endPos1.y - endPos2.y) / ((endPos1.x - endPos2.x) * (endPos1.x - endPos2.x));
    }

    /// <summary>
    /// モードセカンド移動
    /// </summary>
    private void MoveSecond()
    {
        if (!isMoveFlag)
            return;

        timer += Time.deltaTime;

        if (timer > moveTime2)
        {
            timer = moveTime2;
            isChengeMoveMode = true;
        }

        // x runs from endPos1.x - endPos2.x down to 0. Example: endPos1 (2,4), endPos2 (0,0) and
        // moveTime2 1 give moveX -2 and A 1; at timer 0.5, x is 1 and the ball sits at (1,1).
        float x = (endPos1.x - endPos2.x) + moveX * timer;
        float y = A * (x * x);

        gameObject.transform.position = new Vector3(endPos2.x + x, endPos2.y + y, 0);
    }

    /// <summary>
    /// モードサード初期化
    /// </summary>
    private void InitMoveThird()
    {
        moveX = (endPos3.x - endPos2.x) / moveTime3;
        // x runs from 0 to endPos3.x - endPos2.x, so y reaches endPos3.y - endPos2.y and the
        // segment ends on endPos3.
        A = (endPos3.y - endPos2.y) / ((endPos3.x - endPos2.x) * (endPos3.x - endPos2.x));
    }

    /// <summary>
    /// モードサード移動
    /// </summary>
    private void MoveThird()
    {
        if (!isMoveFlag)
            return;

        timer += Time.deltaTime;

        if (timer > moveTime3)
        {
            timer = moveTime3;
            isChengeMoveMode = true;
        }

        float x = moveX * timer;
        float y = A * (x * x);

        gameObject.transform.position = new Vector3(endPos2.x + x, endPos2.y + y, 0);
    }

    /// <summary>
    /// クリア
    /// </summary>
    public void Clear()
    {
        gameObject.SetActive(false);
    }
}
