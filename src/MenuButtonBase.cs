/*
 * Base for menu buttons that need to know about each other. Every instance adds itself to a shared
 * static list on Awake and removes itself on destroy. Subclasses call IsOtherMenuOpen to see
 * whether any other button's menuObject is currently active.
 */
using UnityEngine;
using System.Collections.Generic;

// 左下のメニューボタンの基底クラス
public class MenuButtonBase : MonoBehaviour
{  
    // 連動する他のメニューボタンリスト
    protected static List<MenuButtonBase> buttonList;

    // 制御するメニューオブジェクト
    public GameObject menuObject;

    void Awake()
    {
        if(buttonList == null){
            buttonList = new List<MenuButtonBase>();
        }

        // 連動するリストに登録をする
        buttonList.Add(this);
    }

    void OnDestroy()
    {
        // 連動リストから外す
        buttonList.Remove(this);
    }

    /// <summary>
    /// 開いている他のメニューがあるかどうかを判定する
    /// </summary>
    protected bool IsOtherMenuOpen()
    {
        foreach(MenuButtonBase button in buttonList){
            // 自分は除く
            if(button == this){
                continue;
            }

            // 開いているメニューがあったら
            if(button.menuObject.activeSelf == true){
                return true;
            }
        }

        // どのメニューも開いていない
        return false;
    }
}
