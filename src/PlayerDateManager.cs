/*
 * Holds the player's stamina, capped at STAMINA_MAX, which regains one point every recoverTime
 * minutes counted from triggerTime. A heart stock tops stamina up to the cap and keeps any excess.
 * It also reports whether today is later than the saved login day and loads five tutorial flags.
 * Other managers read the first flag during their own SetUp, so this SetUp should run before
 * theirs. Update catches up recovery each frame and exposes the time left as Timer, and all state
 * persists in PlayerPrefs.
 */
using UnityEngine;
using System;

public class PlayerDateManager : MonoBehaviour {

    public const int STAMINA_MAX = 5;//MAX時の体力の定数
    public static PlayerDateManager Instance;//PlayerDateManagerのインスタンス化

    //プロパティ
    
    private DateTime triggerTime;//体力のタイマーのトリガー
    /// <summary>
    /// Public copy of PlayerStamina, refreshed at the end of SetUp and on every Update.
    /// </summary>
    public int S;//現在の体力のint
    /// <summary>
    /// In minutes, since it feeds DateTime.AddMinutes.
    /// </summary>
    public float recoverTime = 5;//体力１回復にかかる時間

    //プロパティ-----------------

    //データ初期化してるかフラグ
    private bool isFinishInit
    {
        get;
        set;
    }

    public bool IsFinishInit
    {
        get
        {
            return isFinishInit;
        }
        protected set
        {
            isFinishInit = value;
        }
    }

    //ログイン最初かフラグ
    private bool isTodayLoginFirst
    {
        get;
        set;
    }

    public bool IsTodayLoginFirst
    {
        get
        {
            return isTodayLoginFirst;
        }
        protected set
        {
            isTodayLoginFirst = value;
        }
    }

    //体力
    private int playerStamina
    {
        get;
        set;
    }

    public int PlayerStamina
    {
        get
        {
            return playerStamina;
        }
        protected set
        {
            playerStamina = value;
        }
    }

    //体力のタイマー
    private TimeSpan timer
    {
        get;
        set;
    }

    public TimeSpan Timer
    {
        get
        {
            return timer;
        }
        protected set
        {
            timer = value;
        }
    }

    //ハートの数
    private int heartNum
    {
        get;
        set;
    }

    public int HeartNum
    {
        get
        {
            return heartNum;
        }
        protected set
        {
            heartNum = value;
        }
    }

    //以下、チュートリアル見たかどうかのフラグ

    private bool tutorialFlag1
    {
        get;
        set;
    }

    public bool TutorialFlag1
    {
        get
        {
            return tutorialFlag1;
        }
        protected set
        {
            tutorialFlag1 = value;
        }
    }

    private bool tutorialFlag2
    {
        get;
        set;
    }

    public bool TutorialFlag2
    {
        get
        {
            return tutorialFlag2;
        }
        protected set
        {
            tutorialFlag2 = value;
        }
    }

    private bool tutorialFlag3
    {
        get;
        set;
    }

    public bool TutorialFlag3
    {
        get
        {
            return tutorialFlag3;
        }
        protected set
        {
            tutorialFlag3 = value;
        }
    }

    private bool tutorialFlag4
    {
        get;
        set;
    }

    public bool TutorialFlag4
    {
        get
        {
            return tutorialFlag4;
        }
        protected set
        {
            tutorialFlag4 = value;
        }
    }

    private bool tutorialFlag5
    {
        get;
        set;
    }

    public bool TutorialFlag5
    {
        get
        {
            return tutorialFlag5;
        }
        protected set
        {
            tutorialFlag5 = value;
        }
    }

    public bool FinSetUp
    {
        get;
        protected set;
    }

    void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(gameObject);

        FinSetUp = false;
    }

    void Update()
    {
        if (PlayerStamina < STAMINA_MAX) //体力がMAXでなければ回復を行う
        {
            // Catches up every whole interval since triggerTime in one frame, moving the trigger
            // forward one interval per point. Example: trigger 10:00, recoverTime 5 and now 10:12
            // give two points, a trigger of 10:10 and a Timer of about 3 minutes.
            while (0 < System.DateTime.Now.CompareTo(triggerTime.AddMinutes(recoverTime)))
            {
                PlayerStamina++;
                triggerTime = triggerTime.AddMinutes(recoverTime);
                PlayerPrefs.SetString("STAMINATRIGGER" , triggerTime.ToString());
                SaveStamina();
                // Stops at the cap; triggerTime then stays put until UseStamina restarts it from a
                // full bar.
                if (PlayerStamina >= STAMINA_MAX) { break; }
            }
            //次の回復予定時刻を取得
            Timer = (triggerTime.AddMinutes(recoverTime) - System.DateTime.Now);
        }
        else
        {
            // At full stamina the countdown is a zero or near-zero span.
            Timer = System.DateTime.Now - System.DateTime.Now;
        }
        S = PlayerStamina;
    }

    /// <summary>
    /// データの読み込み&検証
    /// </summary>
    public void SetUp()
    {
        // The order is: login check, stamina load with offline recovery and hearts, tutorial
        // flags, then one save. That save also flushes the trigger and heart values
        // LoadPlayerStamina wrote without calling Save.
        IsTodayLoginFirst = SetTodayLoginDate();

        PlayerStamina = LoadPlayerStamina();

        //チュートリアルフラグを真偽チェック
        SetTutorialFlags();

        SaveStamina();
        S = PlayerStamina;

        FinSetUp = true;
    }

    /// <summary>
    /// ログインした日時と、今を比較する
    /// </summary>
    /// <returns></returns>
    private bool SetTodayLoginDate()
    {
        //過去のログイン日時を取得
        string dateStr = PlayerPrefs.GetString("LOGINDAY", "1/1/2015 00:00:00 AM");
        // DateTime.Today is midnight, so the result is true only when the saved login moment falls
        // before today; nothing here writes LOGINDAY.
        DateTime dateTime = DateTime.Parse(dateStr);

        //現在時刻を取得
        DateTime now = DateTime.Today;

        //比較
        if (now > dateTime)
        {
            return true;
        }

        return false;
    }

    private int LoadPlayerStamina()
    {
        // Offline recovery runs only below the cap; at full stamina triggerTime keeps its default
        // until UseStamina starts it.
        int stamina = PlayerPrefs.GetInt("STAMINA", 0);

        if (stamina < STAMINA_MAX)
        {
            string _time = PlayerPrefs.GetString("STAMINATRIGGER", "1/1/2015 00:00:00 AM");
            triggerTime = DateTime.Parse(_time);


            while (0 < System.DateTime.Now.CompareTo(triggerTime.AddMinutes(recoverTime)))
            {
                stamina++;
                triggerTime = triggerTime.AddMinutes(recoverTime);
                PlayerPrefs.SetString("STAMINATRIGGER", triggerTime.ToString());
                if (stamina >= STAMINA_MAX) { break; }
            }
        }

        // Stored hearts then fill stamina up to the cap and keep the rest. Example: stamina 3 with
        // 4 hearts gives stamina 5 and 2 hearts; stamina 3 with 1 heart gives stamina 4 and 0
        // hearts.
        HeartNum = PlayerPrefs.GetInt("HEARTNUM", 0);
        if(HeartNum > 0)
        {
            stamina += HeartNum;
            if(stamina > STAMINA_MAX)
            {
                HeartNum = stamina - STAMINA_MAX;
                stamina = STAMINA_MAX;
            }
            else
            {
                HeartNum = 0;
            }
            PlayerPrefs.SetInt("HEARTNUM", HeartNum);
        }
        
        return stamina;
    }

    /// <summary>
    /// 体力を減らす処理
    /// </summary>
    public void UseStamina()
    {
        // A held heart is spent first, leaving stamina and its recovery timer untouched.
        if(HeartNum > 0)
        {
            HeartNum--;
            PlayerPrefs.SetInt("HEARTNUM", HeartNum);
            PlayerPrefs.Save();
        }
        else
        {
            // Spending from a full bar starts the recovery clock now, since no interval runs while
            // at the cap.
            if(PlayerStamina == STAMINA_MAX) { triggerTime = System.DateTime.Now; PlayerPrefs.SetString("STAMINATRIGGER", triggerTime.ToString()); }
            PlayerStamina--;
            SaveStamina();
        }
    }

    /// <summary>
    /// 体力の保存
    /// </summary>
    private void SaveStamina()
    {
        PlayerPrefs.SetInt("STAMINA", PlayerStamina);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// ハートゲット時の処理
    /// </summary>
    /// <param name="num"></param>
    public void AddHeart(int num)
    {
        // Non-positive amounts are ignored. Hearts go straight into stamina up to the cap, as on
        // load: stamina 4 plus 3 hearts gives stamina 5 and 2 hearts left.
        if (num <= 0) { return; }
        HeartNum += num;
        if(HeartNum > 0)
        {
            PlayerStamina += HeartNum;
            if (PlayerStamina > STAMINA_MAX)
            {
                HeartNum = PlayerStamina - STAMINA_MAX;
                PlayerStamina = STAMINA_MAX;
            }
            else
            {
                HeartNum = 0;
            }
        }

        PlayerPrefs.SetInt("STAMINA", PlayerStamina);
        PlayerPrefs.SetInt("HEARTNUM", HeartNum);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// チュートリアルフラグを真偽チェック
    /// </summary>
    private void SetTutorialFlags()
    {
        TutorialFlag1 = LoadTutorialFlags(1);
        TutorialFlag2 = LoadTutorialFlags(2);
        TutorialFlag3 = LoadTutorialFlags(3);
        TutorialFlag4 = LoadTutorialFlags(4);
        TutorialFlag5 = LoadTutorialFlags(5);
    }

    /// <summary>
    /// チュートリアルフラグの取得
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    private bool LoadTutorialFlags(int index)
    {
        // Any nonzero stored value counts as seen; a missing key counts as not seen.
        int flag = PlayerPrefs.GetInt("TUTORIALFLAG" + index, 0);

        if (flag == 0)
        {
            return false;
        }
        else if (flag != 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// チュートリアルフラグの変更
    /// </summary>
    /// <param name="num"></param>
    public void FinTutorial(int num)
    {
        // Numbers outside 1 to 5 change no flag but still flush PlayerPrefs.
        switch (num)
        {
            case 1:
                TutorialFlag1 = true;
                PlayerPrefs.SetInt("TUTORIALFLAG1", 1);
                break;
            case 2:
                TutorialFlag2 = true;
                PlayerPrefs.SetInt("TUTORIALFLAG2", 1);
                break;
            case 3:
                TutorialFlag3 = true;
                PlayerPrefs.SetInt("TUTORIALFLAG3", 1);
                break;
            case 4:
                TutorialFlag4 = true;
                PlayerPrefs.SetInt("TUTORIALFLAG4", 1);
                break;
            case 5:
                TutorialFlag5 = true;
                PlayerPrefs.SetInt("TUTORIALFLAG5", 1);
                break;
        }

        PlayerPrefs.Save();
    }
}
