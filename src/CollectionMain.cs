/*
 * Builds the collection gallery on Start. It clears the new-release flag, sizes the grid for every
 * collected item plus one coming-soon slot in two columns, creates the elements, fills in the
 * buttons and starts with the photo viewer hidden.
 */
using UnityEngine;

public class CollectionMain : MonoBehaviour {

	public ScrollMaker				maker;
	public CollectionButtonParent	buttonParent;
	public CollectionPhoto			photo;

	void Start()
	{
		if(CollectionDateManager.Instance.IsNewRelease)
		{
			CollectionDateManager.Instance.IsNewRelease = false;
		}

		//表示数をセット
		maker.makeNum = CollectionDateManager.Instance.CollectionNum;
		maker.makeNum++;
		// Rows are rounded up: 5 items become 6 slots and 3 rows, and 4 items become 5 slots and
		// still 3 rows.
		maker.row = (maker.makeNum + 1) / 2;
		maker.column = 2;

		//Make呼び出し
		maker.OnCreate(0, 0, 0);

		//データをセット
		buttonParent.SetDate();

		//images画像を非表示にする。
		photo.Close();
	}

	public void OpenPhoto(int id)
	{
		photo.Open(id);
	}

}
