/*
 * Sets up and runs one round: Start finds or creates a Timer, copies the card count, sprites and
 * miss limit from the scene's LevelData, spawns pairs and lays out their cards, then registers six
 * states and enters Init. Cards and Timer must exist before the states are built, because some
 * state constructors read them. The states call back into the miss and pair counters, CreateStar,
 * and Continue.
 */
using UnityEngine;

namespace Concentration
{
	public class ConcentrationGameManager : MiniGameManagerBase
	{
		private Sprite[] cardSprites;
		public Sprite backSprite;
		public Pair originalPair;
		public GameObject originalStar;
		public int increaseNumWhenContinue = 5;

		// ゲーム開始をめくった最初のカードが何処にあるか
		// 0　左上　一段右へ行くにつれ+1
		public Vector2 cardStartPos = Vector2.zero;
		public Vector2 defaultCardInterval;


		private int cardNum;

		public const string stateInit = "Init";
		public const string stateStart = "Start";
		public const string stateMain = "Main";
		public const string stateClear = "Clear";
		public const string stateGameover = "Gameover";
		public const string statePause = "Pause";

		// めくったカードを元に帰せる回数
		private int maxMissedCount;
		private int missedCount = 0;
		private int getPairNum = 0;
		private LevelData data;

		public AudioClip seWhenGetCard;
		public AudioClip seWhenMiss;

		public Card[] cards { get; private set; }
		public Pair[] pairs { get; private set; }



		// Use this for initialization
		public void Start()
		{
			timer = FindObjectOfType<Timer>();

			if (timer == null)
			{
				GameObject obj = new GameObject();
				obj.AddComponent<Timer>();
				obj.name = "Timer";
				timer = obj.GetComponent<Timer>();
			}

			LoadLevelData();
			CreateCardAndPair();

			stateManager = new MiniGameStateManager();

			stateManager.RegisterMiniGameState(stateInit, new StateInit(stateInit, this));
			stateManager.RegisterMiniGameState(stateStart, new StateStart(stateStart, this));
			stateManager.RegisterMiniGameState(stateMain, new StateMain(stateMain, this));
			stateManager.RegisterMiniGameState(stateClear, new StateClear(stateClear, this));
			stateManager.RegisterMiniGameState(stateGameover, new StateGameover(stateGameover, this));
			stateManager.RegisterMiniGameState(statePause, new StatePause(statePause, this));

			stateManager.ChangeState(stateInit);
		}

	public override void LoadLevelData()
	{
		data = FindObjectOfType<LevelData>();
		cardSprites = data.sprites;
		cardNum = data.cardNum;
		maxMissedCount = data.maxMissedCount;

		
		// Raises the first row so the grid keeps the same vertical centre for any multiple of four
		// cards: 8 cards (2 rows) do not move, 12 cards move up half a row spacing, and 16 cards
		// (4 rows) move up one full spacing.
		cardStartPos.y += defaultCardInterval.y * (cardNum - 8) / 8.0f;
	}

		public void DestroyLevelData()
		{
			Destroy(data.gameObject);
		}

		private void CreateCardAndPair()
		{
			int pairNum = cardNum / 2;

			for(int i = 0; i < pairNum; i++)
			{
				// Instantiate runs the Pair's Awake, so its two cards are already found when Init
				// hands them the sprite. cardSprites needs at least cardNum / 2 entries, and an
				// odd cardNum leaves one card out.
				Pair pair = Instantiate<Pair>(originalPair);
				pair.frontSprite = cardSprites[i];
				pair.Init();
			}

			// Collects every active Card and Pair in the scene, so the layout and the win count
			// follow these arrays.
			cards = FindObjectsOfType<Card>();
			pairs = FindObjectsOfType<Pair>();

			foreach(var card in cards)
			{
				card.SetBackSprite(backSprite);
			}

			SetCard();

			
		}

		private void SetCard()
		{
			var cardSize = cards[0].GetSize();
			int i = 0;
			foreach(var card in cards)
			{
				// Places cards in rows of four, left to right and then downward, in the order
				// FindObjectsOfType returned. With 10 cards the remainder is 2, so cards 8 and 9
				// on the last row move right by one full x spacing (0.5 × 2).
				int x = i % 4;
				int y = i / 4;
				card.transform.position = cardStartPos + new Vector2(defaultCardInterval.x * x, -defaultCardInterval.y * y);

				i++;
			}

			i = i % 4;
			if (i != 0)
			{
				for(int j = (cards.Length - i); j < cards.Length; j++)
				{
					cards[j].transform.position += new Vector3(defaultCardInterval.x * 0.5f * i, 0.0f, 0.0f);
				}
			}
		}
		#region ゲームのシステムに関する物

		public void IncreadeMissedCount()
		{

			missedCount++;
			AudioManager.GetInstance().Play(seWhenMiss);
		}

		public void ResetMissedCount()
		{
			missedCount = 0;
		}

		public int GetMissedCount()
		{
			return missedCount;
		}

		public int GetMaxMissedCount()
		{
			return maxMissedCount;
		}

		public void IncreaseGetPairNum()
		{
			getPairNum++;

			AudioManager.GetInstance().Play(seWhenGetCard);
		}

		public void ResetGetPaeirNum()
		{
			getPairNum = 0;
		}

		public int GetGetPairNum()
		{
			return getPairNum;
		}
		#endregion

		public void CreateStar(Vector2 pos, Quaternion rotate, Vector2 velocity)
		{
			var starObj = Instantiate(originalStar, new Vector3(pos.x, pos.y, 0), rotate) as GameObject;
			var star = starObj.GetComponent<Star>();
			star.SetVelocity(velocity);
		}

		public int GetCardNum()
		{
			return cardNum;
		}

		public override void Continue()
		{
			base.Continue();

			// Each continue adds the same allowance, so a limit of 10 with increaseNumWhenContinue
			// 5 becomes 15, and the miss count restarts from zero.
			maxMissedCount = maxMissedCount + increaseNumWhenContinue;
			missedCount = 0;
			stateManager.ChangeState(stateStart);
		}

		public LevelData GetLevelData()
		{
			return data;
		}
	}

	public class LevelData : LevelDataBase
	{
		public Sprite[] sprites;
		public int cardNum;
		public int maxMissedCount;
		public MiniGameManagerBase.EDifficulty difficulty;
	}
}
