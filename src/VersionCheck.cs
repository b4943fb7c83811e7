/*
 * Downloads a version text file from the server when the object wakes up, and publishes through
 * the static isLatestVersion whether the installed build is at least as new as the one named in
 * it. The request gets 10 real-time seconds; a timeout or a request error leaves the flag false.
 * The file is searched for "Version:" or "Build:", the value up to the end of that line is split
 * on dots, and the parts are compared number by number with Application.version.
 */
using UnityEngine;
using System.Collections;

public class VersionCheck : MonoBehaviour {

	[SerializeField]
	private string urlToServer = "data/";
	[SerializeField]
	private string textFileName = "version.txt";

	public static bool isLatestVersion
	{
		get;
		private set;
	}

	private void Awake()
	{
		// Until a download succeeds, anything reading the flag sees false, the same answer as an
		// outdated build.
		isLatestVersion = false;

		// The platform folder is appended once per instance, so the final address is server, then
		// "Android/", then the file name.
		urlToServer += "Android/";

		DownloadLatestVersionText();
	}

	private void DownloadLatestVersionText()
	{
		//ここでサーバーからダウンロードする
		StartCoroutine(StartDownload(urlToServer + textFileName));
	}
	
	IEnumerator StartDownload(string url)
	{
		Debug.Log(url + "からダウンロードします");
		
		using (WWW www = new WWW(url))
		{
			// The limit uses real time, so it is not affected by Time.timeScale.
			var endTime = Time.realtimeSinceStartup + 10f;

			while(!www.isDone)
			{
				if(Time.realtimeSinceStartup >= endTime)
				{
					Debug.Log("タイムアウトしました");
					yield break;
				}
				
				Debug.Log(Mathf.CeilToInt(www.progress * 100));
				
				yield return www;
			}
			
			// On an error the flag is left as false.
			if(!string.IsNullOrEmpty(www.error))
			{
				Debug.Log(www.error);
			}
			else
			{
				Debug.Log(url + "からのダウンロードに成功しました");
				
				var latestVersion = www.text;
				Debug.Log("最新のバージョンは" + latestVersion + "です");
				Debug.Log("現在インストールさてているバージョンは" + Application.version + "です");

				isLatestVersion = IsLatestVersion(latestVersion);

				string logText = (isLatestVersion) ? "最新版です" : "最新版ではありません";
				Debug.Log(logText);
			}
		}
	}

	//プレイヤーが使用しているのは最新版化どうか判定する
	//引数 : latestVersionText　最新版のバージョン情報
	bool IsLatestVersion(string latestVersionText)
	{
		//サーバー上の最新版のバージョン
		string latestVersion = "1.0.0";
		
		//検索する文字列
		string findText = Application.version.Contains(".") ? "Version:" : "Build:";
		// A version with a dot is looked up after "Version:", and one without a dot after
		// "Build:".
		Debug.Log(findText);
		
		//findTextを検索する
		int index = latestVersionText.IndexOf(findText);
		
		//findTextのあとから始める
		latestVersion = latestVersionText.Substring(index + findText.Length);
		
		//findTextの後に改行があるとき
		if(latestVersion.IndexOf("\n") != -1)
		{
			//改行を取り除く
			latestVersion = latestVersion.Remove(latestVersion.IndexOf("\n"));
		}
		
		// Only the text from the marker to the first newline remains, so "Version:1.2.0\nBuild:5"
		// gives "1.2.0".
		Debug.Log(latestVersion);
		
		//バージョンの文字列の.で区切って配列に代入
		char[] separator = {'.'};
		// Empty pieces are dropped, so "1..2" splits as "1" and "2".
		string[] latestVersionNumberText = latestVersion.Split(separator, System.StringSplitOptions.RemoveEmptyEntries);
		string[] currentVersionNumberText = Application.version.Split(separator, System.StringSplitOptions.RemoveEmptyEntries);
		
		//最新版のバージョンの方が小さいとき入ってこないなら最新版
		for(int i = 0; i < latestVersionNumberText.Length; i++)
		{
			//サーバー上の最新のバージョンをint型に変換
			int latestVersionNumber = int.Parse(latestVersionNumberText[i]);
			
			//プレイヤーが持っているゲーム内の現在のバージョンをint型に変換（ない桁は0）
			int currentVersionNumber = i < currentVersionNumberText.Length ? int.Parse(currentVersionNumberText[i]) : 0;
			
			//サーバー上の最新のものよりバージョンが小さいとき最新版ではない
			if(latestVersionNumber > currentVersionNumber)
			{
				//最新バージョンが変わったなら更新してください
				return false;
			}
			
			//現在のバージョンの方が大きいときは最新版
			if(latestVersionNumber < currentVersionNumber)
			{
				// Parts are compared as numbers from the left and the first difference decides:
				// latest 1.2.0 against installed 1.10.0 returns true at the second part, and
				// latest 1.3 against installed 1.2.9 returns false.
				return true;
			}
		}
		
		// When every part of the server version matches, the installed build counts as current;
		// this includes installed 1.0.5 against a server value of 1.0.
		return true;
	}
}
