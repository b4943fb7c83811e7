/*
 * Takes a partial screenshot around a movable frame. StandUp shows this object and creates the
 * frame. Shot converts the frame's area to screen pixels and starts a coroutine that saves it as a
 * PNG under the first free diary slot. Dawn removes the frame and hides the object again.
 */
using UnityEngine;
using System.Collections;

public class NekoShot : MonoBehaviour {

	public GameObject shotRectObj;
	private GameObject shotRect;

	private string shotPath;
	private string filename;

	Rect rect = new Rect(0.0f, 0.0f, 0, 0);

	private Camera _mainCamera;

	// Use this for initialization
	void Awake () {
		// 非表示にしておく
			gameObject.SetActive( false );
		
		GameObject cameraObj = GameObject.Find("Main Camera");
        _mainCamera = cameraObj.GetComponent<Camera>();
	}

	public void StandUp() {
		gameObject.SetActive( true );
		shotRect = (GameObject)Instantiate( shotRectObj, new Vector3(0, 0, 0), Quaternion.identity );
		shotRect.transform.SetParent( gameObject.transform , false );
		shotRect.GetComponent<NekoShotRect>().nekoShot = gameObject;
	}

	public void Dawn() {
		Destroy(shotRect);
		gameObject.SetActive( false );
	}


	public void Shot() {
		Vector3 rectPosition = shotRect.transform.position;

		Rect worldRect = new Rect(0.0f, 0.0f, 0, 0);
		float worldRectWidth = 2.16f;		// 画像のサイズ
		float worldRectHeight = 1.44f;
		
		// Here the Rect's width and height fields hold the far corner, not a size; the area
		// reaches 2.16 units to each side horizontally and 1.44 units vertically around the
		// frame's centre.
		worldRect.Set( rectPosition.x - worldRectWidth , rectPosition.y - worldRectHeight , rectPosition.x + worldRectWidth , rectPosition.y + worldRectHeight );
						
		// ワールド座標からピクセル座標に変換
		Vector2 screenStart = _mainCamera.WorldToScreenPoint(new Vector3(worldRect.x, worldRect.y, -10));

		// rect keeps the same convention in screen pixels, and ShotPNG subtracts the corners: a
		// start of (100, 200) and an end of (500, 470) give a 400 × 270 capture.
		Vector2 screenEnd = _mainCamera.WorldToScreenPoint(new Vector3(worldRect.width, worldRect.height, -10));

		//切り抜きたい範囲を指定
		rect.Set (screenStart.x, screenStart.y, screenEnd.x ,screenEnd.y);

		filename = "Diary" + DiaryDateManager.Instance.GetFreeSpace(0) + ".png";
		//フルパス
		shotPath = GetShotPath() + filename;
		AudioManager.Instance.Play("12_Shot");
		StartCoroutine (ShotPNG());
	}


	//Shot PATH
	private string GetShotPath () {
		string path = string.Empty;

		// On platforms other than iPhone and Android the path is empty, so the file name alone is
		// used.
		switch(Application.platform) {
		    case RuntimePlatform.IPhonePlayer:
		        path = Application.persistentDataPath+"/";
		        break;
		    case RuntimePlatform.Android:
		        path = Application.persistentDataPath+"/";
		        break;
		    case RuntimePlatform.PS3:
		    case RuntimePlatform.XBOX360:
		    default:
				path = string.Empty;
		        break;
		}

		return path;
	}

	//部分スクリーンショットを保存
	private IEnumerator ShotPNG(){
		//レンダリング終了まで待つ
		yield return new WaitForEndOfFrame();
		
		//指定して座標の幅、高さを取る
		float width = rect.width - rect.x;
		float height = rect.height - rect.y;

		//描画したバッファを保存して、pngに変換する
		Texture2D tex = new Texture2D((int)width, (int)height, TextureFormat.RGB24, false);
		// ReadPixels copies from what has been rendered so far, which is why the coroutine first
		// waits for the end of the frame.
		tex.ReadPixels(new Rect(rect.x, rect.y, width, height), 0, 0);
		tex.Apply();
		byte[] pngDate = tex.EncodeToPNG();
		Destroy(tex);
		System.IO.File.WriteAllBytes(shotPath, pngDate);
		int ID = DiaryDateManager.Instance.GetFreeSpace(0);
		DiaryDateManager.Instance.SetDiaryDate ( 0, ID, filename );
		Dawn();
	}
}
