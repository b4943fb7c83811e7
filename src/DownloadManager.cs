/// <summary>
/// データをダウンロードする
/// </summary>
using System.Net;
using System;
using UnityEngine;

public class DownloadManager
{
	private WebClient webClient;
	/// <summary>
	/// Creates one WebClient and subscribes its progress and completion handlers, which WebClient
	/// raises for asynchronous operations. Only OutOfMemoryException is caught. In that case
	/// isInitializeSucceeded stays false, and callers should check it before downloading.
	/// </summary>
	public DownloadManager()
	{
		isInitializeSucceeded = false;
		try
		{
			webClient = new WebClient();
			webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(DownloadProgresChanged);
			webClient.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(DownloadCompleted);
			isInitializeSucceeded = true;
		}
		catch (OutOfMemoryException e)
		{
			Debug.Log(e.Message);
		}
	}

	/// <summary>
	/// True only when the client was created and both handlers were attached.
	/// </summary>
	public bool isInitializeSucceeded { get; private set; }

	/// <summary>
	/// サーバーからファイルをダウンロードする
	/// </summary>
	/// <param name="fileNameWithPathOnServer">ダウンロードしたいファイルのURL</param>
	/// <param name="fileNameWithPathOnLocal">ダウンロードしたファイルの名前</param>
	/// <returns>true : ダウンロードできた false : ダウンロードできなかった</returns>
	public bool DownloadFromServer(string fileNameWithPathOnServer, string fileNameWithPathOnLocal)
	{
		//適切でない、ファイル名が渡されたとき処理を飛ばす
		if (string.IsNullOrEmpty(fileNameWithPathOnServer))
		{
			// A null or empty server or local name returns false without touching the client.
			return false;
		}
		if(string.IsNullOrEmpty(fileNameWithPathOnLocal))
		{
			return false;
		}

		bool isDownloadSucceeded = false;
		// Only WebException is caught. Other exceptions, such as a UriFormatException from an
		// ill-formed address, propagate to the caller.
		try
		{
			Uri downloadFileUrl = new Uri(fileNameWithPathOnServer);

			//ファイルをダウンロード
			Debug.Log(fileNameWithPathOnServer + "からファイルをダウンロードします");
			webClient.DownloadFile(downloadFileUrl, fileNameWithPathOnLocal);
			Debug.Log("ダウンロードに成功しました");
			isDownloadSucceeded = true;
		}

		//ダウンロード失敗
		catch (WebException e)
		{
			Debug.Log("ダウンロードに失敗しました");
			Debug.Log(e.Message);
			Debug.Log(e.Status.ToString());
			isDownloadSucceeded = false;
		}
		finally
		{
			// The finally block runs on both success and WebException, so the client is disposed
			// after every attempt that gets past the argument checks.
			webClient.Dispose();
		}

		//成功しているか返す
		return isDownloadSucceeded;
	}

	/// <summary>
	/// サーバーからファイルを非同期でダウンロードする
	/// </summary>
	/// <param name="fileNameWithPathOnServer">ダウンロードしたいファイルのURL</param>
	/// <param name="fileNameWithPathOnLocal">ダウンロードしたファイルの名前</param>
	public void DownloadAsynFromServer(string fileNameWithPathOnServer, string fileNameWithPathOnLocal)
	{
		//適切でない、ファイル名が渡されたとき処理を飛ばす
		if (string.IsNullOrEmpty(fileNameWithPathOnServer))
		{
			return;
		}
		if (string.IsNullOrEmpty(fileNameWithPathOnLocal))
		{
			return;
		}

		Uri downloadFileUrl = new Uri(fileNameWithPathOnServer);

		Debug.Log(fileNameWithPathOnServer);
		Debug.Log("非同期ロード開始");
		// Returns immediately. Progress and the final result arrive only through
		// DownloadProgresChanged and DownloadCompleted, and no success value is returned to the
		// caller.
		webClient.DownloadFileAsync(downloadFileUrl, fileNameWithPathOnLocal);
	}


	/// <summary>
	/// サーバーからファイルをダウンロードする
	/// </summary>
	/// <param name="fileNameWithPathOnServer">ダウンロードしたいファイルのURL</param>
	/// <returns>true : ダウンロードできた、ダウンロードしたファイルの値  false : ダウンロードできなかった、空っぽ</returns>
	public string DownloadStringFromServer(string fileNameWithPathOnServer)
	{
		// Starting from string.Empty means empty input and a failed download both return an empty
		// string. A caller can't tell these apart from a genuinely empty file.
		string downloadedValue = string.Empty;
		//適切でない、ファイル名が渡されたとき処理を飛ばす
		if (string.IsNullOrEmpty(fileNameWithPathOnServer))
		{
			return downloadedValue;
		}

		try
		{
			Uri downloadFileUrl = new Uri(fileNameWithPathOnServer);

			//ファイルをダウンロード
			Debug.Log(fileNameWithPathOnServer + "をstring型としてダウンロードします");
			downloadedValue = webClient.DownloadString(downloadFileUrl);
			Debug.Log("ダウンロードに成功しました");
		}

		//ダウンロード失敗
		catch (WebException e)
		{
			downloadedValue = string.Empty;
			Debug.Log("ダウンロードに失敗しました");
			Debug.Log(e.Message);
			Debug.Log(e.Source);
			Debug.Log(e.Status.ToString());
		}
		finally
		{
			webClient.Dispose();
		}

		//成功しているか返す
		return downloadedValue;
	}

	//ダウンロードの進捗状態を確認してる
	private void DownloadProgresChanged(object sender, DownloadProgressChangedEventArgs e)
	{
		// Builds a log line from the percentage, the total byte count and the bytes received so
		// far.
		string cont = e.ProgressPercentage + "% (" + e.TotalBytesToReceive + "byte 中" + e.BytesReceived + "byte) ダウンロードが終了しました";
		Debug.Log(cont);
	}

	//ダウンロードが終了したら呼ばれる
	private void DownloadCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
	{
		Debug.Log(sender);
		// Cancellation is checked before Error, so a download stopped by CancelDownload is logged
		// as cancelled.
		if (e.Cancelled)
		{
			Debug.Log("ダウンロードがキャンセルされました");
		}
		else if (e.Error != null)
		{
			Debug.Log("エラー: " + e.Error.Message);
		}
		else
		{
			Debug.Log("ダウンロードが終了しました");
		}
	}

	//ダウンロードを止める
	public void CancelDownload()
	{
		//ダウンロードがされてなかったら処理をとばす
		if (webClient == null)
		{
			return;
		}
		webClient.CancelAsync();
	}

}
