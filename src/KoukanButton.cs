/*
 * One exchange tile: SetImage fills the sprite, the cost text and the exchanged mark from the item
 * or furniture data for ID according to type, and ButtonPush opens the KoukanCheck dialog for it.
 * KoukanButtonParent assigns ID and type before it calls SetImage.
 */
using UnityEngine;
using UnityEngine.UI;

public class KoukanButton : MonoBehaviour {

	public int ID;
	public KoukanMain.EXCHANGE_TYPE type
	{
		get;set;
	}

    public GameObject koukanCheckCanvasObj;
	public GameObject exchangeObj;

	public Text cost;

	private Image imageComp;

	/// <summary>
	/// exchangeObj starts hidden, and item tiles keep it hidden.
	/// </summary>
	void Awake()
	{
		imageComp = this.gameObject.GetComponent<Image>();
		exchangeObj.SetActive(false);
	}

	void Update()
	{
		// Furniture tiles check the release state every frame, so the mark appears as soon as an
		// exchange releases the piece.
		switch(type)
		{
            case KoukanMain.EXCHANGE_TYPE.ITEM:
                break;

            case KoukanMain.EXCHANGE_TYPE.FURNITURE:
                exchangeObj.SetActive(FurnituresDateManager.Instance.GetIsRelease(ID));
                break;
		}
	}

	public void SetImage()
	{
		switch(type)
		{
			case KoukanMain.EXCHANGE_TYPE.ITEM:
				if( ID != -1)
				{
					imageComp.sprite = AssetManager.instance.GetSpriteFromBundle("itemresouce", ItemDateManager.Instance.GetSelectSpriteName(ID) );
					// Concatenating with string.Empty turns the integer cost into text.
					cost.text = string.Empty + ItemDateManager.Instance.GetCost(ID);
					exchangeObj.SetActive(false);
				}
				break;

			case KoukanMain.EXCHANGE_TYPE.FURNITURE:
				if( ID != -1) 
				{
					imageComp.sprite = FurnituresDateManager.Instance.GetSelectOffSprite(ID);
					exchangeObj.SetActive(FurnituresDateManager.Instance.GetIsRelease(ID));
                    cost.text = string.Empty + FurnituresDateManager.Instance.GetCost(ID);
				}
				break;
		}
	}

	public void ButtonPush()
	{
        // A visible exchanged mark means the furniture is already released, so the push is
        // ignored; COMINGSOON tiles are ignored too.
        if (exchangeObj.activeSelf)
        { 
            return;
        }

        if (type == KoukanMain.EXCHANGE_TYPE.COMINGSOON)
        {        
            return;
        }
        
		AudioManager.Instance.Play("005", false);
        koukanCheckCanvasObj.GetComponent<KoukanCheck>().Open(ID,type);
	}
}
