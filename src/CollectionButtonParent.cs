/*
 * After ScrollMaker has built makeNum elements, this turns all but the last into collection
 * buttons, each given mainObj and its index. The last element becomes a "coming soon" tile by
 * swapping its sprite and removing its Button and CollectonButton, so it cannot be clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollectionButtonParent : MonoBehaviour {

	public ScrollMaker		maker;
	public GameObject		mainObj;
	public Sprite			comingSoon;

	public void SetDate()
	{
		SetDateSelectButton();
		SetDateComingSoonButton();
	}

	private void SetDateSelectButton()
	{
		GameObject[] obj = maker.elementObj;
		// The loop stops one short because the last element is kept for the coming-soon tile.
		for(int ii = 0; ii < maker.makeNum - 1; ii++) 
		{
			obj[ii].GetComponent<CollectonButton>().mainObj = mainObj;
			obj[ii].GetComponent<CollectonButton>().SetDate(ii);
		}
	}

	private void SetDateComingSoonButton()
	{
		GameObject[] obj = maker.elementObj;
		obj[maker.makeNum - 1].GetComponent<Image>().sprite = comingSoon;
		// Unity removes a destroyed component at the end of the frame, so the tile stops
		// responding from then on.
		Destroy(obj[maker.makeNum - 1].GetComponent<Button>());
		Destroy(obj[maker.makeNum - 1].GetComponent<CollectonButton>());
	}
}
