/*
 * At Start, sets ScrollMaker to makeObjNum elements in two columns with the row count rounded up.
 * It builds them, then has SelectPuzzleButtonParent set up the buttons.
 */
using UnityEngine;

public class SelectPuzzle : MonoBehaviour
{

	public GameObject makerObj;
	public int makeObjNum;
	public GameObject parentObj;

	void Start ()
	{
		ScrollMaker comp = makerObj.GetComponent<ScrollMaker>();
		comp.makeNum = makeObjNum;
		// For example, 5 puzzles give (5+1)/2 = 3 rows.
		comp.row = (comp.makeNum+1) / 2;
		comp.column = 2;
		comp.OnCreate(0, 0, 0);
		parentObj.GetComponent<SelectPuzzleButtonParent>().SetAllDate();
	}
}
