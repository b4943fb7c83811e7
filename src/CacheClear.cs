/*
 * When the scene starts, this frees assets nothing references, tears down the date and cache
 * managers, and then loads the "Start" scene, passing 0.3 to the game manager's loader.
 */
using UnityEngine;

public class CacheClear : MonoBehaviour {

	//画面にシーンに切り替わったら、キャッシュを削除する
	void Start () {
		//不要となったアセットのメモリを開放する
		Resources.UnloadUnusedAssets();

		DateManagers.Instance.OnDestoryDateManager ();
		CacheManager.Instance.Clear ();

		// シーンを切り替え、ゲームスタート。
		GameManager.Instance.LoadLevel("Start", 0.3f);
	}

}
