/*
 * Runs at startup: Start calls every data manager's SetUp in a fixed order, then each frame
 * without a fade picks the next scene. Players without TutorialFlag1, and players for whom
 * IsTodayLoginFirst is false, go to Main; otherwise LoginBonus loads. Until then, OnGUI covers the
 * whole screen in black.
 */
using System;
using UnityEngine;
using Random = System.Random;

/// <summary>
/// 全てのセーブデータの初期化を行う
/// </summary>
public class InitMain : MonoBehaviour
{
    #region private メンバ変数
    private Texture2D texture;

    private bool moveSceneFlag;

    #endregion




    #region public メソッド
    private void Awake()
    {        
        // A small texture that OnGUI stretches over the screen.
        texture = new Texture2D(32, 32, TextureFormat.RGB24, false);        
    }

    // Use this for initialization
    void Start()
    {
        // PlayerDateManager goes first because GoodsDateManager.SetUp reads its TutorialFlag1.
        PlayerDateManager.Instance.SetUp();
        NekoDateManager.Instance.SetUp();
        GoodsDateManager.Instance.SetUp();
        FurnituresDateManager.Instance.SetUp();
        ItemDateManager.Instance.SetUp();
        DiaryDateManager.Instance.SetUp();
        CollectionDateManager.Instance.SetUp();
        PlaceDateManager.Instance.SetUp();
        StampDateManager.Instance.SetUp();
    }

    // Update is called once per frame
    void Update()
    {
        // No scene load starts while a fade is running; Update checks again on later frames.
        if (FadeManager.Instance.IsFadeing)
        {
            return;
        }

        //初回起動時
        if (PlayerDateManager.Instance.TutorialFlag1 == false)
        {
            GameManager.Instance.LoadLevel("main", "Main", 0.3f);
            moveSceneFlag = true;
            return;
        }

        //一日一回一番始めのログイン
        if (PlayerDateManager.Instance.IsTodayLoginFirst == false)
        {
            GameManager.Instance.LoadLevel("main", "Main", 0.3f);
        }
        else
        {
            GameManager.Instance.LoadLevel("loginbonus", "LoginBonus", 0.3f);
        }
        moveSceneFlag = true;
    }
    #endregion

    void OnGUI()
    {
        // GUI.color tints the drawn texture, so a black tint hides whatever pixels the texture
        // holds.
        GUI.color = new Color(0, 0, 0, 1f); // 黒色で表示                                    
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texture);
    }
}
