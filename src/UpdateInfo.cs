/*
 * Button handlers that leave the game: one quits directly, and OpenStore quits and then opens the
 * Google Play address set in the Inspector.
 */
using UnityEngine;

public class UpdateInfo : MonoBehaviour {

	/// <summary>
	/// Both store addresses come from the Inspector and are empty by default.
	/// </summary>
	[SerializeField]
	private string urlToGooglePlay = string.Empty;
	[SerializeField]
	private string urlToAppleStore = string.Empty;

	/// <summary>
	/// ボタン押下によるゲーム終了。
	/// </summary>
	public void ApplicationQuit ()
	{
		// アプリケーションを終了。
		Application.Quit();
	}
	
	/// <summary>
	/// ストアを開く
	/// </summary>
	private void OpenStore ()
	{
		// URLを格納するための文字列型変数。
		var url = string.Empty;
		
		// Google Playストアへのリンクを、URLに代入。
		url = urlToGooglePlay;
		
		// アプリケーションを終了。
		Application.Quit();
		
		// Webブラウザ起動。
		Application.OpenURL(url);
	}
}
