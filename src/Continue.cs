/*
 * Drives the continue menu shown after a game over. The player can give up and fade back to the
 * title, spend one donyatsubou through UseDonyatsubouChecker, or watch a video ad. Each button
 * handler does nothing while the checker instance is active and enabled. A successful continue
 * calls Continue on the manager, destroys the black overlay passed in through SetBlackTexture and
 * hides this menu. SetBlackTexture must therefore run before any continue completes, as
 * GameoverLogo does when it opens this menu.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Concentration;

public class Continue : MonoBehaviour
{
	private string titleSceneName;
	public AudioClip se;
	private BlackTexture blackTexture;
	private MiniGameManagerBase gameManager;

	private ChargeItemManager itemManager;
	private Text donyatubouNum;
	private AdvertisementManager advertisementManager;
	
	// Use this for initialization
	void Awake ()
	{
		Canvas canvas = GetComponent<Canvas>();
		canvas.worldCamera = Camera.main;
		gameManager = FindObjectOfType<MiniGameManagerBase>();

		// The title scene name is cached from the manager found in Awake, so give-up always goes
		// to the scene that was current at that moment.
		titleSceneName = gameManager.titleSceneName;

		donyatubouNum = transform.FindChild("DunyatsubouNum").GetComponent<Text>();
		itemManager = ChargeItemManager.GetInstance();
		advertisementManager = AdvertisementManager.GetInstance();
	}

	// Update is called once per frame
	void Update()
	{
		// The stock count is redrawn every frame, so a purchase or spend shows up without any
		// explicit refresh.
		donyatubouNum.text = itemManager.GetDonyatsubouCount().ToString();
	}

	//諦める
	public void PushGiveUpButton()
	{
		//入力を受け取っていなかったら処理をしない
		if (UseDonyatsubouChecker.Instance.isActiveAndEnabled)
		{
			return;
		}

		//レベルデータデータベースを破棄
		LevelDataBase.DestroyAllLevelData();
		
		//効果音
		AudioManager audioManager = AudioManager.GetInstance();
		audioManager.Play(se, false);

		FadeManager.Instance.LoadLevel(titleSceneName, 0.6f);
	}

	//どにゃつぼうを使用する
	public void PushUseDnyatsubouButton()
	{
		//入力を受け取っていなかったら処理をしない
		if (UseDonyatsubouChecker.Instance.isActiveAndEnabled)
		{
			return;
		}

		//使用する確認
		UseDonyatsubouChecker.CheckToUseDonyatsubou(UseDonyatsubouChecker.UseType.Continue, 1, null, new System.Action(ContinueByDonyatsubou));
	}

	//動画広告を見てコンティニューする
	public void PushSeeAdvertiseMovieButton()
	{
		if (UseDonyatsubouChecker.Instance.isActiveAndEnabled)
		{
			return;
		}

		//初期化が終わっていなかったら初期化する
		if (!Advertisement.isInitialized)
		{
			// If Advertisement isn't initialized, initialization is requested before the
			// OKToPlayMovie and IsReady checks that follow.
			advertisementManager.InitUnityAds();
		}

		if (!advertisementManager.OKToPlayMovie())
		{
			return;
		}

		// When no ad is ready, the press is silently ignored and the menu stays open.
		if (advertisementManager.IsReady(false))
		{
			advertisementManager.ShowAdvertisementMovie(CallbackShowAdvertisement, false);
		}
	}

	public void SetBlackTexture(BlackTexture blackTexture)
	{
		this.blackTexture = blackTexture;
	}

	public void CallbackShowAdvertisement(ShowResult result)
	{
		// Failed only logs and leaves the menu up. Skipped continues the game without counting a
		// view. Finished both continues and increments the stored play count, which reduces the
		// remaining views shown by RemainigShowMovieText.
		switch (result)
		{
			case ShowResult.Failed:
				Debug.Log("再生失敗");
				break;
			case ShowResult.Skipped:
				{
					Debug.Log("途中でスキップした");
					ContinueMiniGame();
				}
				break;
			case ShowResult.Finished:
				{
					Debug.Log("最後まで再生した");
					ContinueMiniGame();

					//永続化領域の動画再生数を増やす
					AdvertisementManager.GetInstance().IncreaseCountOfPlayMovie();
				}
				break;
		}
	}

	//ミニゲームを継続する
	void ContinueMiniGame()
	{
		gameManager.Continue();
		Destroy(blackTexture.gameObject);
		gameObject.SetActive(false);
	}

	//どにゃつぼうを使用してミニゲームを継続する
	void ContinueByDonyatsubou()
	{
		gameManager.Continue();
		Destroy(blackTexture.gameObject);
		gameObject.SetActive(false);
	}
}
