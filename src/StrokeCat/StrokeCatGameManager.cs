/*
 * Central controller of the game: it gathers the timer, cats and touch input, applies the level
 * settings carried in by LevelData, and registers six states before entering Init. Play moves from
 * Init to Start to Main and ends in Clear or Gameover; Continue goes back to Start. It also holds
 * the heart count and clear target that the states and UI read.
 */
using UnityEngine;
namespace StrokeCat
{
	public class StrokeCatGameManager : MiniGameManagerBase
	{

		public const string stateInit = "Init";
		public const string stateStart = "Start";
		public const string stateMain = "Main";
		public const string stateClear = "Clear";
		public const string stateGameover = "Gameover";
		public const string statePause = "Pause";

		/// <summary>
		/// Hearts earned this round; reset only on a fresh Start, so the count survives a continue.
		/// </summary>
		private int getCount;
		private int clearCount;
		//リスタート時に引き継ぐ情報
		private LevelData data;

		//子供は3人だけど増えたときのことを考えて動的に取得
		public Neko[] nekos { get; private set; }
		public GameObject originalHeart; //一度の出現で出てくるハート

		public NekoSpriteDataTeble nekoSpriteTable;
		//タッチ入力用の
		public TouchManager touchManager { get; private set; }

		public float everyManySecondsToAppearCat = 1f;
		public float increaseNumWhenContinue;
		public int rateOfTwoCatsAppear;
		public bool isClickStroke;

		public void Start()
		{

			// The timer and the cats must be found before LoadLevelData, which sets the goal time
			// and each cat's speeds.
			timer = GameObject.FindObjectOfType<Timer>();

			nekos = GameObject.FindObjectsOfType<Neko>();
			LoadLevelData();
			touchManager = GetComponent<TouchManager>();

			stateManager.RegisterMiniGameState(stateInit, new StateInit(stateInit, this));
			stateManager.RegisterMiniGameState(stateStart, new StateStart(stateStart, this));
			stateManager.RegisterMiniGameState(stateMain, new StateMain(stateMain, this));
			stateManager.RegisterMiniGameState(stateClear, new StateClear(stateClear, this));
			stateManager.RegisterMiniGameState(stateGameover, new StateGameover(stateGameover, this));
			stateManager.RegisterMiniGameState(statePause, new StatePause(statePause, this));

			stateManager.ChangeState(stateInit);
		}


		//ストロークに成功した猫の上でハートを開いて出
		public void CreateHeart(Vector3 appearPos, float angle)
		{
			GameObject heart = Instantiate(originalHeart, appearPos, Quaternion.identity) as GameObject;
			// Activating each copy lets the template heart be kept inactive.
			heart.gameObject.SetActive(true);
			heart.transform.Rotate(new Vector3(0f, 0f, 1f), angle);

		}
		//タッチ管理オブジェクト取得
		public TouchManager GetTouchManager()
		{
			return touchManager;
		}
		//獲得ハートの数を初期化
		public void ResetHeartCount()
		{
			getCount = 0;
		}
		//獲得ハートの個数取得
		public int GetHeartCount()
		{
			return getCount;
		}
		//獲得ハートを加算
		public void IncreaseHeart()
		{
			getCount++;
			Debug.Log("はーとゲット");
			Debug.Log("現在ハート" + getCount + "個");
		}

		//前回からの引き継ぎ情報の読み込み
		//継承情報には以下のものがある
		// - ディフィカルティー(猫登場のスピードや、退散のスピード、キャラの登場時間)
		// - クリア回数
		// - 制限時間
		public override void LoadLevelData()
		{

			data = GameObject.FindObjectOfType<LevelData>();

			//フェイント率は固定
			switch (data.difficulty)
			{
				case EDifficulty.Easy:
					data.rateOfFeint = 10;
					break;
				case EDifficulty.Normal:
					data.rateOfFeint = 15;
					break;
				case EDifficulty.Hard:
					data.rateOfFeint = 25;
					break;
			}

			foreach (Neko neko in nekos)
			{
				neko.SetMoveSpeed(data.nekoMoveSpeed);
				neko.SetAppearTime(data.nekoAppearTime);
				neko.SetRateOfFeint(data.rateOfFeint);
			}
			clearCount = data.clearCount;
			timer.SetGoalTime(data.timeLimit);
		}

		public void DestroyLevelData()
		{
			Destroy(data.gameObject);
		}
		//クリアカウント数取得
		public int GetClearCount()
		{
			return clearCount;
		}
		//ゲームオーバー時にコールするコンティニュー用
		public override void Continue()
		{
			base.Continue();

			// Each continue extends the limit by increaseNumWhenContinue, for example 60 plus 10
			// gives 70 seconds, and time restarts from 0.
			timer.SetGoalTime(timer.goalTime + increaseNumWhenContinue);

			timer.ResetTime();
			// StateStart keeps the earned hearts when isContinue is set.
			stateManager.ChangeState(stateStart);
		}

		public LevelData GetLevelData()
		{
			return data;
		}
	}
}
