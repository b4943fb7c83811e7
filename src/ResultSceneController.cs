/*
 * Drives the result scene. Start hides each Animator's object when the static doPlayAnima flag is
 * set, or removes the Animator components otherwise. Update shows the objects again once the fade
 * has finished and spawns a sparkle every 15 frames. The Retry, Ranking and Next buttons each play
 * a sound and load a scene, and do nothing during a fade.
 */
using UnityEngine;
using Puzzle;

public class ResultSceneController : MonoBehaviour 
{
	public GameObject originalKirakira;

	public string returnSceneName;
	public string nextSceneName;
	public string rankingSceneName;

	public AudioClip seWhenPushButton;

	public float minKiraKiraScale = 0.2f;
	public float maxKiraKiraScale = 1.5f;

    private int frame = 0;

	/// <summary>
	/// Static, so the value StateClear sets before loading this scene survives the load. Nothing in
	/// this class sets it back.
	/// </summary>
	private static bool doPlayAnima = true;
	private bool isPlayingAnima = false;
	private Animator[] animas;
	// Use this for initialization
	void Start () 
	{
		animas = FindObjectsOfType<Animator>();

		//アニメーション再生が終わっていたら消す
		foreach(Animator anima in animas)
		{
			if(doPlayAnima)
			{
				anima.gameObject.SetActive(false);
			}
			else
			{
				Destroy(anima);
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(FadeManager.Instance.IsFadeing)
		{
			return;
		}

		if(doPlayAnima && !isPlayingAnima)
		{
			foreach(Animator anima in animas)
			{
				anima.gameObject.SetActive(true);
			}

			isPlayingAnima = true;
		}

        frame++;

        // frame counts only frames with no fade running, so a sparkle appears on every 15th of
        // those.
        if (frame % 15 == 0)
        {
            CreateKiraKira();
        }
	}

	public void Retry()
	{
		if(FadeManager.Instance.IsFadeing)
		{
			return;
		}

		// A retry costs stamina. With none left, an error canvas is shown and no scene loads.
		if(PlayerDateManager.Instance.PlayerStamina <= 0)
		{
			GameObject original = AssetManager.instance.GetAssetFromBundle("commonprefab", "ErrorLogCanvas") as GameObject;
			GameObject errorLog = Instantiate(original);
			errorLog.GetComponent<ErrorLog>().SetString(ErrorLog.ERRORLOG_TYPE.NOTENOUGH_HP);
			return;
		}

		PlayerDateManager.Instance.UseStamina();
		
		Debug.Log("リトライします");
		ResultDataBase.DestroyAllResultData();
		AudioManager.GetInstance().Play(seWhenPushButton, false);

		// A puzzle retry rebuilds the game data from the LevelData found in the scene, using its
		// sprite and divide count.
		if(returnSceneName == "PuzzleGame")
		{
			LevelData lv = FindObjectOfType<LevelData>();
			GameDataFactory.Instance.PrepareGameData(lv.sprite,lv.divideNum);
		}

		FadeManager.Instance.LoadLevel(returnSceneName,0.6f);
	}

	public void Ranking()
	{
		if(FadeManager.Instance.IsFadeing)
		{
			return;
		}

		Debug.Log("ランキング");
		AudioManager.GetInstance().Play(seWhenPushButton, false);
		FadeManager.Instance.LoadLevel(rankingSceneName,0.6f);
	}

	/// <summary>
	/// Unlike Ranking, this destroys both the level data and the result data before leaving.
	/// </summary>
	public void Next()
	{
		if(FadeManager.Instance.IsFadeing)
		{
			return;
		}

		Debug.Log("次へ");
		LevelDataBase.DestroyAllLevelData();
		ResultDataBase.DestroyAllResultData();
		AudioManager.GetInstance().Play(seWhenPushButton, false);

		FadeManager.Instance.LoadLevel(nextSceneName,0.6f);
	}

	//きらきら演出を作る
	private void CreateKiraKira()
	{
		float x = Random.Range(-4f, 4f);
		float y = Random.Range(-6f, 6f);
		GameObject kirakira = Instantiate(originalKirakira, new Vector2(x,y), Quaternion.identity) as GameObject;
		float scale = Random.Range(minKiraKiraScale, maxKiraKiraScale);
		kirakira.transform.localScale = new Vector3(scale,scale,1f);
	}

	public static void SetDoPlayAnima(bool doPlay)
	{
		doPlayAnima = doPlay;
	}

	public static bool DoPlayAnima()
	{
		return doPlayAnima;
	}
}
