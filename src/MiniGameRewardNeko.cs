/*
 * Makes the reward cat jump along a parabola with its vertex at startPos, reaching endPos after
 * moveTime seconds. It then switches the reward controller to BALL and fires the State trigger.
 * Awake places the cat, computes the curve and starts the move.
 */
using UnityEngine;

/// <summary>
/// ねこ(ジャンプしてコロンする)
/// </summary>
public class MiniGameRewardNeko : MonoBehaviour {
    
    public Vector2 startPos = new Vector2(0, 0);
    public Vector2 endPos;
    public float moveTime;

    public MiniGameReward raward;

    float moveX;    // x軸移動量
    float A;
    float timer;    // 時間  

    bool isMoveFlag;

    Animator animator;

    void Awake()
    {
        gameObject.transform.position = new Vector3(startPos.x, startPos.y, 0);
        moveX = (endPos.x - startPos.x) / moveTime;
        // Example: startPos (0,0), endPos (2,-4) and moveTime 1 give moveX 2 and A -1; at 0.5
        // seconds the cat is at (1,-1).
        A = (endPos.y - startPos.y) / ((endPos.x - startPos.x) * (endPos.x - startPos.x));
        animator = gameObject.GetComponent<Animator>();
        timer = 0;

        MoveStart();
    }

    void Update()
    {
        if (!isMoveFlag)
            return;

        timer += Time.deltaTime;

        if(timer > moveTime)
        {
            timer = moveTime;
            isMoveFlag = false;
            raward.ChengeMode(MiniGameReward.ANIMA_MODE.BALL);
            animator.SetTrigger("State");
        }

        float x = moveX * timer;
        float y = A * (x * x);

        gameObject.transform.position = new Vector3(startPos.x + x, startPos.y + y, 0);
    }

    /// <summary>
    /// 移動開始
    /// </summary>
    public void MoveStart()
    {
        isMoveFlag = true;
    }

    public void SetTrigger2()
    {
        animator.SetTrigger("State2");
        animator.SetTrigger("State3");
    }
}
