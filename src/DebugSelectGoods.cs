/*
 * Debug category picker. Update polls four MyButtoBase flags each frame and clears each one before
 * acting. The back button closes to DEFAULT, and the other three call Move, which asks DebugMain
 * for goods, furniture or item mode and then hides this picker.
 */
using UnityEngine;

public class DebugSelectGoods : MonoBehaviour
{
	public DebugMain main;
    public MyButtoBase button;
    public MyButtoBase goodsButton;
    public MyButtoBase furnitureButton;
    public MyButtoBase itemButton;

	private enum Goods_Type
	{
		/// <summary>
		/// Goods starts at 1, so Furniture is 2 and Item is 3.
		/// </summary>
		Goods=1,
		Furniture,
		Item,
	}

	// Use this for initialization
    private void Awake()
    {
		gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Each flag is checked on its own, so two presses in the same frame both run, in the order
        // listed.
        if( button.pushFlag )
        {
            button.pushFlag = false;
            Close();
        }
        if( goodsButton.pushFlag )
        {
            goodsButton.pushFlag = false;
            Move(Goods_Type.Goods);
        }
        if( furnitureButton.pushFlag )
        {
            furnitureButton.pushFlag = false;
            Move(Goods_Type.Furniture);
        }
        if (itemButton.pushFlag)
        {
            itemButton.pushFlag = false;
            Move(Goods_Type.Item);
        }
	}

	public void Open()
	{
		gameObject.SetActive (true);
	}

	public void Close()
	{
		//リリース状態を保存
		PlayerPrefs.Save ();

		main.ChengeMode (DebugMain.DEBUG_MODE.DEFAULT);
        gameObject.SetActive(false);
	}

	private void Move(Goods_Type type)
	{
        switch( type )
		{
            case Goods_Type.Goods:
                main.ChengeMode(DebugMain.DEBUG_MODE.GOODS_MAIN);
                break;

            case Goods_Type.Furniture:
                main.ChengeMode(DebugMain.DEBUG_MODE.FURNI_MAIN);
                break;

            case Goods_Type.Item:
                main.ChengeMode(DebugMain.DEBUG_MODE.ITEM_MAIN);
                break;
        }

		// Hidden after ChengeMode has opened the next mode; unlike Close, this path does not call
		// PlayerPrefs.Save.
		gameObject.SetActive (false);
	}
}
