/*
 * Builds the selection grid at start and sends button pushes to the dialog, in CANCEL mode when
 * the ID is in use and in CHECK mode otherwise.
 */
using UnityEngine;

public class IrekaeMain : MonoBehaviour {

	public ScrollMaker maker;
	public IrekaeButtonParent buttonParent;

	public SelectNekoDialog dialog;

	void Start()
	{
		maker.makeNum  = NekoDateManager.Instance.GetAllNekoNum();
		// One extra cell holds the coming-soon tile, and rows round up: 5 IDs give 6 cells and 3
		// rows, while 6 IDs give 7 cells and 4 rows.
		maker.makeNum++;

		maker.row      = (maker.makeNum + 1) / 2;
		maker.column   = 2;

		maker.OnCreate( 0 , 0 , 0 );

		// SetDate reads maker.elementObj, so it must run after OnCreate has made the elements.
		buttonParent.SetDate();
	}

	public void OpneDialog( int ID )
	{
		bool isUsing = NekoDateManager.Instance.GetIsUsing(ID);

		if( isUsing )
		{
			dialog.OpenDialog(SelectNekoDialog.DIALOGUE_MODE.CANCEL,ID);
		}
		else
		{
			dialog.OpenDialog(SelectNekoDialog.DIALOGUE_MODE.CHECK,ID);
		}
	}

}
