/*
 * Shows one collection picture over the gallery. Open loads the sprite for the given id and
 * activates the object; while no tutorial object is set, a left mouse button press closes it
 * again, and that check only runs while the viewer is active.
 */
using UnityEngine;

public class CollectionPhoto : MonoBehaviour
{

	public GameObject       tutorialObj;
	public UnityEngine.UI.Image image;

	void Update()
	{
		// チュートリアル中に発動しないように
		if( tutorialObj )
		{
			// Unity treats a destroyed object as false here, so closing by tap starts working once
			// the tutorial object is destroyed.
			return;
		}

		if( Input.GetMouseButtonDown(0) )
		{
			Close();
		}
	}

	// アクセサ
	public void Open(int id)
	{
		image.sprite = CollectionDateManager.Instance.GetSprite(id);
		gameObject.SetActive(true);

		if( tutorialObj )	// チュートリアル中
		{
			// During the tutorial, opening a picture also moves the tutorial on to image 0.
			tutorialObj.GetComponent<CollectionTutorial>().NextImage(0);
		}

	}

	// アクセサ
	public void Close()
	{
		gameObject.SetActive(false);
	}
}
