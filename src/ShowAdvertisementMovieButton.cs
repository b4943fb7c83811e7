/*
 * Greys out and disables the ad button when AdvertisementManager isn't initialized or playback
 * isn't allowed. The check runs only in Start, so the button doesn't re-enable later in the same
 * scene.
 */
using UnityEngine;

using UnityEngine.UI;

public class ShowAdvertisementMovieButton : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		//初期化に成功していて、動画再生OKな状態でないときはボタンを使用できないようにする
		if (AdvertisementManager.GetInstance().isInitializeSuccess && AdvertisementManager.GetInstance().OKToPlayMovie())
		{
			return;
		}
		
		//初期化に失敗しているか、動画再生ができない状態のとき

		//Buttonコンポーネントを無効にする
		Button button = GetComponent<Button>();
		button.enabled = false;

		//見た目を暗くする
		Image image = GetComponent<Image>();
		// Halving the RGB values darkens the image while keeping it fully opaque.
		image.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
	}
}
