/*
 * Confirmation dialog for one exchange: Open fills the image, cost and description from the item
 * or furniture data and shows the dialog, and ExchengeOK spends stamp cards and grants the chosen
 * thing. Open stores the ID and type that ExchengeOK reads later, so it must be called first.
 * Start hides the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class KoukanCheck : MonoBehaviour {

    public Image checkItemImage;
	public UITextString costTextString;

    private int ID;
    private KoukanMain.EXCHANGE_TYPE type;
    public Text text;

    void Start()
    {
        Close();
    }

    public void Open(int _ID, KoukanMain.EXCHANGE_TYPE _type)
    {
        ID = _ID;
        type = _type;
        text.text = string.Empty;
        string[] str;

        int cost = 0;

        switch (type)
        {
            case KoukanMain.EXCHANGE_TYPE.ITEM:
                checkItemImage.sprite = AssetManager.instance.GetSpriteFromBundle("itemresouce", ItemDateManager.Instance.GetCheckSpriteName(ID) );
                cost = ItemDateManager.Instance.GetCost(ID);
				costTextString.SetString(string.Empty + cost);

                // The description is split on '/'; for items only the first piece is followed by a
                // line break, so "A/B/C" shows "A" and then "BC" on the next line.
                str = ItemDateManager.Instance.GetStrDate(ID).Split('/');
                for (int j = 0; j < str.Length; j++)
                {
                    text.text += str[j];
                    if (j == 0)  text.text += "\n";
                }
                break;

            case KoukanMain.EXCHANGE_TYPE.FURNITURE:
                checkItemImage.sprite = FurnituresDateManager.Instance.GetCheckSprite(ID);
                cost = FurnituresDateManager.Instance.GetCost(ID);
				costTextString.SetString(string.Empty + cost);
				str = FurnituresDateManager.Instance.GetStrDate(ID).Split('/');

                // For furniture a line break follows every piece, so "A/B" becomes "A\nB\n" with a
                // trailing break.
                for (int j = 0; j < str.Length; j++)
                {
                    text.text += str[j];
                    text.text += "\n";
                }
                break;
        }

        gameObject.SetActive(true);
    }

    public  void Close()
    {
        gameObject.SetActive(false);
    }


    public void ExchengeOK()
    {
        // The cost is read again from the data managers for the stored type and ID.
        int cost = 0;
        switch(type)
        {
            case KoukanMain.EXCHANGE_TYPE.ITEM:
                cost = ItemDateManager.Instance.GetCost(ID);
                break;

            case KoukanMain.EXCHANGE_TYPE.FURNITURE:
                cost = FurnituresDateManager.Instance.GetCost(ID);
                break;
        }

        int cardNum = StampDateManager.Instance.GetCardNum();
        // A card count equal to the cost is enough; a shortfall loads the error canvas from the
        // common bundle and returns with nothing spent and the dialog still open.
        if(cost > cardNum)
        {
            //スタンプカードの数足りない
            GameObject canvasObj = AssetManager.instance.GetAssetFromBundle("commonprefab", "ErrorLogCanvas") as GameObject;
            GameObject canvas = GameObject.Instantiate(canvasObj);
            canvas.GetComponent<ErrorLog>().SetString(ErrorLog.ERRORLOG_TYPE.NOTENOUGH_STAMPCARD);

            return;
        }

        // Cards are subtracted before the grant: an item adds one to possession, while furniture
        // is marked released, which the tile's per-frame check then shows as exchanged.
        StampDateManager.Instance.SubStampCard(cost);
		AudioManager.Instance.Play("005", false);

		switch (type)
        {
            //使用可能に変更する
            case KoukanMain.EXCHANGE_TYPE.ITEM:
                ItemDateManager.Instance.AddItemNumberOfPossession(ID, 1);
                break;

            case KoukanMain.EXCHANGE_TYPE.FURNITURE:
                FurnituresDateManager.Instance.SetIsRelease(ID, true);
                break;
        }

        // The dialog is closed only after a successful exchange.
        gameObject.SetActive(false);
    }
}
