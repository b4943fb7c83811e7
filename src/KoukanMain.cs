/*
 * Sizes the exchange grid at start and has KoukanButtonParent fill it; KoukanSort rotates the
 * group order and refills the same elements.
 */
using UnityEngine;

public class KoukanMain : MonoBehaviour {

	public GameObject makerObj;
	public GameObject buttonsObj;


	public enum EXCHANGE_TYPE
	{
		ITEM = 0,
		GOODS,
        FURNITURE,
		COMINGSOON,
	}

	void Start()
	{
		int num = 0;

        num += ItemDateManager.Instance.GetAllItemNum();
        num += FurnituresDateManager.Instance.GetAllFurnitureNum();
		// For example, 4 items and 9 furniture give 14 cells, and (14 + 1) / 2 = 7 rows of 2.
		num += 1;		// ＋ COMINGSOON

		ScrollMaker maker = makerObj.GetComponent<ScrollMaker>();
		maker.makeNum = num;
		maker.row = (maker.makeNum + 1 )/2;
		maker.column = 2;

		maker.OnCreate(0,0,0);

		buttonsObj.GetComponent<KoukanButtonParent>().SetAllDate();
	}


	public void KoukanSort()
	{
		buttonsObj.GetComponent<KoukanButtonParent>().ChangeSort();
		buttonsObj.GetComponent<KoukanButtonParent>().SetAllDate();
	}
}
