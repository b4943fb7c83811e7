/*
 * Central switch for the debug menu. Panels and DebugMainButton call ChengeMode, which hides
 * defaultObj and opens the requested panel. Each panel calls ChengeMode with DEFAULT when it
 * closes, which shows defaultObj again and leaves the panel to hide itself.
 */
using UnityEngine;

public class DebugMain : MonoBehaviour
{

	/// <summary>
	/// デバッグの状態
	/// </summary>
    public enum DEBUG_MODE
    {
        NONE,
        DEFAULT,
        /// <summary>
        /// NEKO_MAIN and SAVEDATE pin their values explicitly, GOODS_MAIN to ITEM_MAIN continue
        /// from 3 to 7, and 8 and 9 have no member. Unity stores enum fields such as
        /// DebugMainButton.mode as these numbers, so renumbering changes what existing buttons
        /// select.
        /// </summary>
        NEKO_MAIN=2,
        GOODS_MAIN,
        STAMP,
        GOODS_SELECT,
        FURNI_MAIN,
        ITEM_MAIN,
		SAVEDATE=10,
    };

    public GameObject defaultObj;
    
    public DebugNekoDate nekoDateMain;  //猫のデバッグ
    public DebugSelectGoods selectGoodsMain;    //デバッグセレクト
    public DebugGoodsDate goodsDateMain;    //グッズのデバッグ
    public DebugStampCardMain stampMain;    //スタンプ関連のデバッグ
    public DebugSaveDateMain saveDateMain;    //セーブデータ関連のデバッグ
    public DebugFurnitureDate furnitureDateMain;    //家具のデバッグ

	private DEBUG_MODE mode;

	// Use this for initialization
    void Awake()
    {
		// Setting the mode here does not touch defaultObj; its first active state comes from the
		// scene.
		mode = DEBUG_MODE.DEFAULT;
	}

    public void ChengeMode(DEBUG_MODE _mode)
    {
		// Any value not listed, including NONE, leaves every object as it is.
		switch (_mode)
		{
            // DEFAULT only shows defaultObj; the closing panel deactivates itself right after this
            // call returns.
            case DEBUG_MODE.DEFAULT:
                //deafultがアクティブの状態へ切り替える
                defaultObj.SetActive(true);
                break;

            case DEBUG_MODE.NEKO_MAIN:
                //デフォルトを非アクティブにして　cat系のデバッグをアクティブへ切り替える
                defaultObj.SetActive(false);
                nekoDateMain.Open();
                break;

            case DEBUG_MODE.GOODS_MAIN:
                //デフォルトを非アクティブにして　goods系のデバッグをアクティブへ切り替える
                defaultObj.SetActive(false);
                goodsDateMain.Open();
                break;

            case DEBUG_MODE.STAMP:
                //デフォルトを非アクティブにして　stamp系のデバッグをアクティブへ切り替える
                defaultObj.SetActive(false);
                stampMain.Open();
                break;

            case DEBUG_MODE.GOODS_SELECT:
                //デフォルトを非アクティブにしてdebug選択をアクティブへ切り替える
                defaultObj.SetActive(false);
                selectGoodsMain.Open();
                break;

            case DEBUG_MODE.FURNI_MAIN:
                defaultObj.SetActive(false);
                furnitureDateMain.Open();
                break;

            case DEBUG_MODE.ITEM_MAIN:
                defaultObj.SetActive(false);
                break;

			case DEBUG_MODE.SAVEDATE:
				defaultObj.SetActive(false);
				saveDateMain.Open();
				break;
		}
	}
}
