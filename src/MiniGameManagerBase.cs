/*
 * Shared base for a minigame manager. It owns a string-keyed state machine that it advances in
 * LateUpdate, plus the start countdown, the clear and game-over logos, and a pool of star effects.
 * Awake creates the state manager and starts a coroutine that builds starNum*2 inactive stars, one
 * per frame. FlyStar later launches those stars in pairs from below the clear logo, one from each
 * side. Subclasses can register states through stateManager, call ChangeState, gate touches with
 * canAcceptInput, and override Continue and LoadLevelData. isContinue stays set after Continue
 * until ResetIsContinue clears it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public abstract class MiniGameManagerBase : MonoBehaviour 
{
    /// <summary>
    /// Difficulty levels numbered from 0. Nothing in this class reads them.
    /// </summary>
    public enum EDifficulty
    {
        Easy = 0,
        Normal,
        Hard,
    }

    protected MiniGameStateManager stateManager;      // ミニゲームの状態管理をするクラス
    /// <summary>
    /// Filled by CreateStar. FlyStar indexes it as loopCount*2 + side, so it must hold starNum*2
    /// entries before FlyStar runs.
    /// </summary>
    List<Star>           starList;
    public StartCountController startCountLogo;       // スタートカウントのゲームオブジェ
    public ClearLogo            clearLogo;            // クリアロゴのゲームオブジェ
    public GameoverLogo         gameoverLogo;         // ゲームオーバーロゴ
    public Star                 star;                 // 星のゲームオブジェ
    public string               titleSceneName;       // タイトルシーンの名前
    /// <summary>
    /// Also sets the pool size, which is twice this value.
    /// </summary>
    public int                  starNum;              // ゲームオーバーの時に作成する星の数
    public float                minStarVelocityY;     // 星の最小Y座標の速度
    public float                maxStarVelocityY;     // 星の最大Y座標の速度

    public bool canAcceptInput { get; private set; }                   
    public bool isContinue { get; private set; }

    public string nowStateName { get{ return stateManager.nowStateName; } }
    public string prevStateName { get{ return stateManager.prevStateName; } }
    
    public Timer timer { get; protected set;  }
    
    // ----------------------------------------------------------------

    void Awake()
    {
        canAcceptInput = true;
        isContinue = false;
        stateManager = new MiniGameStateManager();
        starList = new List<Star>();
        // One star is made per frame, so the pool is complete only starNum*2 frames after Awake.
        StartCoroutine(CreateStar());

        // Hidden at start so that CreateClearLogo can reveal it later.
        if(clearLogo != null){
            clearLogo.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// State updates run after every Update of the frame. A state must already have been entered
    /// through ChangeState before the first LateUpdate.
    /// </summary>
    void LateUpdate()
    {
        stateManager.Update();
    }

    // ----------------------------------------------------------------

    public void ChangeState(string nextStateName)
    {
        // Records the current state as previous, switches to the new one and calls its Start at
        // once.
        stateManager.ChangeState(nextStateName);
    }

    public virtual void LoadLevelData()
    {
    }

    /// <summary>
    /// クリアロゴを作る
    /// </summary>
    public void CreateClearLogo()
    {
        clearLogo.GetComponent<Animator>().SetTime(0);
        clearLogo.gameObject.SetActive(true);
    }

    /// <summary>
    /// スタートカウントロゴを削除する
    /// </summary>
    public void DestroyStartCountLogo()
    {
        // 自身の下にある子供をすべて非表示にする
        for(int i = 0; i < startCountLogo.transform.childCount; ++i){
            // Each child is hidden as well as the parent, so the children stay hidden when
            // StartCount activates the parent again.
            Transform child = startCountLogo.transform.GetChild(i);
            child.gameObject.SetActive(false);
        }

        // 親オブジェクトも非表示にする
        startCountLogo.gameObject.SetActive(false);
    }

    /// <summary>
    /// スタートカウントロゴが表示しているかどうか
    /// </summary>
    public bool IsStartCountLogoAppear()
    {
        return startCountLogo.IsCount();
    }

    /// <summary>
    /// スタートカウントを開始する
    /// </summary>
    public void StartCount()
    {
        startCountLogo.gameObject.SetActive(true);
        startCountLogo.StartCount();
    }

    /// <summary>
    /// ユーザーの入力を受け付けるかを設定する
    /// </summary>
    /// <param name="enable">If set to <c>true</c> enable.</param>
    public void SetCanAcceptInput(bool enable)
    {
        canAcceptInput = enable;
    }

    /// <summary>
    /// ユーザーの入力を受け付けるかどうか
    /// </summary>
    /// <returns><c>true</c>, if accept input was caned, <c>false</c> otherwise.</returns>
    public bool CanAcceptInput()
    {
        return canAcceptInput;
    }

    /// <summary>
    /// ゲームオーバーロゴを作る
    /// </summary>
    public void CreateGameoverLogo()
    {
        gameoverLogo.gameObject.SetActive(true);

        Animator animator = gameoverLogo.GetComponent<Animator>();
        animator.SetTime(0f);
    }

    /// <summary>
    /// ゲームオーバーロゴを削除する
    /// </summary>
    /// <param name="time">Time.</param>
    public void DestroyGameoverLogo(float time)
    {
        gameoverLogo.gameObject.SetActive(false);
    }

    /// <summary>
    /// ゲーム再スタート
    /// </summary>
    public virtual void Continue()
    {
        isContinue = true;
    }

    /// <summary>
    /// 再スタートフラグを降ろす
    /// </summary>
    public void ResetIsContinue()
    {
        isContinue = false;
    }

    /// <summary>
    /// 超重要！　星を飛ばす
    /// </summary>
    public void FlyStar()
    {
        // 星ごとの角度の間隔を求める
        float radian = (180f * Mathf.Deg2Rad) / (starNum);

        // 星の数だけ
        for(int loopCount = 0; loopCount < starNum; ++loopCount){

            // 速度を作成する
            Vector2 velocity = new Vector2(
                Random.Range(8.0f, 12.0f),
                minStarVelocityY + (maxStarVelocityY - minStarVelocityY) * Mathf.Sin(radian * loopCount)
                );

            // 左右一つずつ
            const int side = 2;

            // 星が生成する座標値
            float makeStarPosSign = 1;

            // 左右にだす
            for(int fwCount = 0; fwCount < side; ++fwCount ){

                // 星が生成する座標値を反転する
                makeStarPosSign *= -1;

                // 星を生成する位置
                Vector3 makeFlyStarPosOffset = Camera.main.ScreenToWorldPoint(new Vector2(0,0))* makeStarPosSign * 1.2f;
                // The X offset is the world X of the screen's bottom-left corner, times the
                // flipping sign and 1.2. Y is fixed at 4 units below the clear logo, and Z is 0.
                // Example: with the left edge at world x -5, the first pass uses sign -1 and
                // places its star at +6, and the second pass places its star at -6.
                makeFlyStarPosOffset.y = -4;
                makeFlyStarPosOffset.z = 0;

                Vector3 makeStarPos = clearLogo.transform.position + makeFlyStarPosOffset;

                // 速度の方向を反対にする
                velocity.x *= -1f;

                // 星を飛ばす
              
                starList[loopCount * 2 + fwCount].gameObject.SetActive(true);
                // Y speed follows a half sine over the star index. With starNum 4 the step is 45
                // degrees, so the stars get min, min+0.707*(max-min), max and min+0.707*(max-min).
                // X speed is random between 8 and 12, negated on the first pass and restored on
                // the second, so the right-hand star flies left and the left-hand star flies
                // right. With starNum 0 no star is launched.
                starList[loopCount * 2 + fwCount].SetVelocity(velocity);
                // Pooled stars are reused: indexes 2k and 2k+1 hold the pair for step k.
                starList[loopCount * 2 + fwCount].transform.position = makeStarPos;
            }
        }
    }

    /// <summary>
    /// 星を生成する
    /// </summary>
    IEnumerator CreateStar()
    {
        for(int i = 0; i < starNum * 2; ++ i){
            Star starClone = Instantiate<Star>(star).GetComponent<Star>();
            starList.Add(starClone);
            starClone.gameObject.SetActive(false);
            // Yielding spreads the instantiation over frames, one star per frame.
            yield return null;
        }
    }
}
