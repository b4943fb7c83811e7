/*
 * Shows the collection button only while the collection reports a new release, and toggles the
 * image and the button together; pressing it plays a sound and loads the collection scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// コレクション画面に移動するボタン
public class MoveCollectionButton : MonoBehaviour {

	private Image image;
	private Button button;

	private bool isNewFlag;

	// Use this for initialization
	void Awake ()
	{
		image = gameObject.GetComponent<Image>();
		button = gameObject.GetComponent<Button>();
	}
	
	void Start ()
	{
		isNewFlag = CollectionDateManager.Instance.IsNewRelease;
		image.enabled = isNewFlag;
		button.enabled = isNewFlag;
	}
	// Update is called once per frame
	void Update ()
	{

		// The flag is polled every frame, but the components are only written when its value
		// changes.
		if ( isNewFlag != CollectionDateManager.Instance.IsNewRelease ) {
			isNewFlag = CollectionDateManager.Instance.IsNewRelease;
			image.enabled = isNewFlag;
			button.enabled = isNewFlag;
		}
	}

	public void ButtonPush() {

		AudioManager.Instance.Play("005");
		GameManager.Instance.LoadLevel( "collection", "Collection" , 0.3f);


	}
}
