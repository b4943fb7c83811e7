/*
 * Fills the ScrollMaker's generated elements: the first makeNum - 1 each get, in order, an ID from
 * NekoDateManager's ID array and a link to main, and the last element becomes a coming-soon tile.
 */
using UnityEngine;

public class IrekaeButtonParent : MonoBehaviour {

	public ScrollMaker maker;
	public GameObject main;

	public Sprite comingsoon;

	public void SetDate()
	{
		GameObject[] element = maker.elementObj;
		int[] ids = NekoDateManager.Instance.GetNekoIDArray();

		for(int j = 0 ; j < maker.makeNum - 1 ; j++)
		{
			IrekaeButton irekaeButtonComp = element[j].GetComponent<IrekaeButton>();
			irekaeButtonComp.ID = ids[j];

			irekaeButtonComp.mainObj = main;

			irekaeButtonComp.SetImage();
		}

		element[maker.makeNum -1].GetComponent<UnityEngine.UI.Image>().sprite = comingsoon;	
		// Removing the Button and IrekaeButton components leaves only the image, so the tile
		// cannot be pushed and polls no ID.
		GameObject.Destroy( element[maker.makeNum -1].GetComponent<UnityEngine.UI.Button>() );
		GameObject.Destroy( element[maker.makeNum -1].GetComponent<IrekaeButton>() );
	}
}
