/*
 * Scene-change button. It checks that both names and both managers exist and that
 * GameManager.LoadLevel accepts the request. It then plays a sound and swaps the BGM between the
 * main and game tracks when moving between Main and MiniGameSelect.
 */
using UnityEngine;

public class MoveSceneButton : MonoBehaviour
{
	public string assetBundleName;
	public string sceneName;

	/// <summary>
	/// ボタンが押された時
	/// </summary>
	public void ButtonPush()
	{
		if(assetBundleName==null||sceneName==null)
		{
			return ;
		}
		if(AssetManager.instance==null||GameManager.Instance==null)
		{
			return ;
		}
		// The sound and BGM changes happen only after LoadLevel returns true; a refused load
		// leaves the audio as it was.
		if(!GameManager.Instance.LoadLevel(assetBundleName,sceneName,0.3f))
		{
			return;
		}

		//シーン移動音を鳴らす
		AudioManager.Instance.Play("005",false);

		//BGMの切り替え
		if(GameManager.Instance.NowSceneName == "Main" && sceneName=="MiniGameSelect")
		{
			AudioManager.Instance.Stop("main");
			AudioManager.Instance.NormalPlay("game",true);

		}
		else if(GameManager.Instance.NowSceneName == "MiniGameSelect" && sceneName=="Main")
		{
			AudioManager.Instance.Stop("game");
			AudioManager.Instance.NormalPlay("main",true);
		}
	}
}
