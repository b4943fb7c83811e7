/*
 * Fills the exchange grid's elements group by group, following a rotating order of sort keys:
 * items, then each furniture size, by default. Each group writes consecutive elements starting
 * where the previous group stopped. The element after the last group becomes a coming-soon tile.
 * ChangeSort rotates the order, so the next SetAllDate starts with a different group.
 */
using UnityEngine;

public class KoukanButtonParent : MonoBehaviour {

	public ScrollMaker maker;
    public GameObject exchangeCheckCanvasObj;


	/// <summary>
	/// Key_MAX counts the real keys and sets the size of the order array; it is never stored in the
	/// array itself.
	/// </summary>
	public enum KoukanSortKey
	{
        Item = 0,
        Furniture_S,
        Furniture_M,
        Furniture_Chest,
        Furniture_MatM,
        Furniture_MatL,
        Furniture_Wall,
        Furniture_Special,


		Key_MAX
	};
    /// <summary>
    /// Holds an ordering of the keys: Awake seeds it in enum order and ChangeSort only rotates it,
    /// so each key appears exactly once.
    /// </summary>
    KoukanSortKey[] sortKeyList = new KoukanSortKey[(int)KoukanSortKey.Key_MAX];

    public Sprite comingSoon;

    void Awake()
	{
		for(int j = 0 ; j < sortKeyList.Length ; j++)
		{
			sortKeyList[j] = (KoukanSortKey)j;
		}
	}

	public void ChangeSort()
	{
		//一つ目の値を保持、一つずつ左にスライド、Ｎ－１の位置に保持していた値を代入。

		KoukanSortKey key = sortKeyList[0];
		for(int j = 0 ; j < sortKeyList.Length-1 ; j++)
		{
			sortKeyList[j] = sortKeyList[j + 1];
		}

		sortKeyList[sortKeyList.Length -1] = key;

		Debug.Log("[ " + sortKeyList[0] + " ] にソートしたよ。");

	}

	public void SetAllDate()
	{
		// Index of the next unused element; it is passed into each group helper and comes back
		// advanced by the number of buttons that helper filled.
		int nextElement = 0;

		for(int j = 0 ; j < sortKeyList.Length ; j++)
		{
			switch(sortKeyList[j])
			{
				case KoukanSortKey.Item:
					nextElement = SetDateItemKoukanButton( maker.elementObj , nextElement );
					break;

                case KoukanSortKey.Furniture_S:
                    nextElement = SetDateFurnitureKoukanButton( maker.elementObj, nextElement, FurnitureSize.FURNITURE_SIZE.S);
                    break;

                case KoukanSortKey.Furniture_M:
                    nextElement = SetDateFurnitureKoukanButton(maker.elementObj, nextElement, FurnitureSize.FURNITURE_SIZE.M);
                    break;

                case KoukanSortKey.Furniture_Chest:
                    nextElement = SetDateFurnitureKoukanButton(maker.elementObj, nextElement, FurnitureSize.FURNITURE_SIZE.CHEST);
                    break;
				
				case KoukanSortKey.Furniture_MatM:
                    nextElement = SetDateFurnitureKoukanButton(maker.elementObj, nextElement, FurnitureSize.FURNITURE_SIZE.MAT_M);
                    break;

                case KoukanSortKey.Furniture_MatL:
                    nextElement = SetDateFurnitureKoukanButton(maker.elementObj, nextElement, FurnitureSize.FURNITURE_SIZE.MAT_L);
                    break;

                 case KoukanSortKey.Furniture_Wall:
                    nextElement = SetDateFurnitureKoukanButton(maker.elementObj, nextElement, FurnitureSize.FURNITURE_SIZE.WALL);
                    break;
				
				case KoukanSortKey.Furniture_Special:
                    nextElement = SetDateFurnitureKoukanButton(maker.elementObj, nextElement, FurnitureSize.FURNITURE_SIZE.SPECIAL);
                    break;
			}
		}

		
		// After all groups, nextElement equals the number of filled buttons, and the element at
		// that index becomes the coming-soon tile.
		GameObject element = maker.elementObj[nextElement];

		element.GetComponent<UnityEngine.UI.Image>().sprite = comingSoon;	

		GameObject.Destroy( element.GetComponent<UnityEngine.UI.Button>() );
		GameObject.Destroy( element.GetComponent<KoukanButton>() );

		// All child objects are destroyed, so only the coming-soon sprite is left.
		foreach (Transform child in element.transform)
		{
			GameObject.Destroy(child.gameObject);
		}
	}

	/// <summary>
	/// Writes one item button per entry of the item ID array into elements from _index upward and
	/// returns the index after the last one; with _index 0 and 3 items it fills 0 to 2 and returns
	/// 3.
	/// </summary>
	private  int SetDateItemKoukanButton( GameObject[] element , int _index )
	{
		int j = _index;

		int idMax = ItemDateManager.Instance.GetAllItemNum();
		KoukanMain.EXCHANGE_TYPE type = KoukanMain.EXCHANGE_TYPE.ITEM;
		int[] ids =  ItemDateManager.Instance.GetItemIDArray();



		for(int i = 0 ; i < idMax ; i++)
		{
			KoukanButton koukanButtonComp = element[j].GetComponent<KoukanButton>();
			koukanButtonComp.ID   = ids[i];
			koukanButtonComp.type = type;
            koukanButtonComp.koukanCheckCanvasObj = exchangeCheckCanvasObj;
			koukanButtonComp.SetImage();
			j++;
		}

		return j;
	}

    /// <summary>
    /// Works like the item helper but for the furniture IDs of one size, looping over the list's
    /// count; an empty list returns _index unchanged.
    /// </summary>
    private int SetDateFurnitureKoukanButton(GameObject[] element, int _index,FurnitureSize.FURNITURE_SIZE size)
    {
        int j = _index;

        KoukanMain.EXCHANGE_TYPE type = KoukanMain.EXCHANGE_TYPE.FURNITURE;
        System.Collections.Generic.List<int> ids = FurnituresDateManager.Instance.GetFurnitureIDArray(size);

        for (int i = 0; i < ids.Count; i++)
        {
            KoukanButton koukanButtonComp = element[j].GetComponent<KoukanButton>();
			koukanButtonComp.ID   = ids[i];
			koukanButtonComp.type = type;
            koukanButtonComp.koukanCheckCanvasObj = exchangeCheckCanvasObj;
			koukanButtonComp.SetImage();
            j++;
        }

        return j;
    }
}
