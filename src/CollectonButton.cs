/*
 * Shows one collection entry's sprite if CollectionDateManager reports it unlocked, and sends
 * presses to CollectionMain on mainObj to open that entry's photo. SetDate must run before presses
 * count, because isRelease starts false.
 */
using UnityEngine;

public class CollectonButton : MonoBehaviour
{
	public GameObject mainObj;
	private int id;
	public UnityEngine.UI.Image image;
	private bool isRelease;

	// IDをセットする

	public void SetDate(int _id)
	{
		id = _id;
		//図鑑が解禁されているか調べる
		//解禁されていたら、isReleaseフラグをtrueにして、画像を当てはめる
		//解禁されていなかったら、isReleaseフラグをfalseにする
		if (CollectionDateManager.Instance.GetIsRelease(id))
		{
			isRelease = true;
			image.sprite=CollectionDateManager.Instance.GetSelectSprite (id);
		}
		else
		{
			// A locked entry keeps whatever sprite the Image already had; only the flag changes.
			isRelease = false;
		}
	}

	// ボタンがおされる
	public void ButtonPusu()
	{
		if (isRelease)
		{
			mainObj.GetComponent<CollectionMain> ().OpenPhoto (id);
		}
	}
}
