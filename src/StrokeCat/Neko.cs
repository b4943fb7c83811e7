/*
 * Drives one cat that peeks out from a hiding spot, moves between its hidden and shown positions,
 * and reacts to strokes and hits. The game manager and StateMain call Appear, Stroke and Beat, set
 * its tuning through the setters, and reset it with Init. Update runs a small state machine only
 * while the game is in its main state. Whether the cat counts as hidden comes from
 * NekoHideCollider reporting contact with the hide trigger, not from the state, so an Idle cat can
 * be either fully out or fully hidden.
 */
using UnityEngine;
using System.Linq;

namespace StrokeCat
{
	public class Neko : MonoBehaviour
	{
		private StrokeCatGameManager gameManager;
		private SpriteRenderer spriteRenderer;
		/// <summary>
		/// Percent chance that an Appear is a feint. Range(0, 100) yields 0 to 99, so 30 means 30
		/// of 100 draws. SetRateOfFeint overwrites this value.
		/// </summary>
		private int rateOfFaint = 30; //猫がフェイントを行う確率
		#region State
		public enum State
		{
			Idle, //待機
			Appear, //移動中(登場)
			Hide, //移動中(退場)
			Stroked, //撫でられてる
			Beaten, //殴られてる
		}
		private State state;
		#endregion

		#region 初期化関連の変数
		private Vector2 hidePos; //隠れるときの位置
		private Vector2 appearPos; //登場する位置
		/// <summary>
		/// Endpoints of the current move: StateMove lerps from moveStartPos to moveDestPos as
		/// moveTime goes from 0 to 1.
		/// </summary>
		private Vector2 moveStartPos;
		private Vector2 moveDestPos;
		private Transform cachedTransform; //trasformキャッシュ用
		private Transform hideTransform;
		private float moveTime;
		/// <summary>
		/// Seconds spent out of hiding while idle; it is reset when the cat reaches its hide
		/// trigger.
		/// </summary>
		private float appearTime;
		private bool isHide;
		/// <summary>
		/// Set by the first stroke or hit on an outing and cleared only when the cat is hidden
		/// again, so one outing takes at most one touch.
		/// </summary>
		private bool isTouched;
		#endregion

		#region 画像関連の変数
		private Sprite normalSprite;
		private Sprite gladSprite;
		private Sprite angrySprite;
		#endregion

		private float strokeTime;
		private float beatTime;
		private float moveSpeed;
		private float maxAppearTime;
		private bool isFeint; //一旦登場後退場するフェイントを行うか

		//ほかのスクリプトからフェイントをするかどうか取得するために使用
		public bool IsFeint
		{
			get { return isFeint; }
		}

		public HideTrigger hideTrigger;

		public AudioClip seWhenStroked;
		public AudioClip seWhenBeaten;

		public Vector2[] appearPosList;

		void Start()
		{
			cachedTransform = transform;
			hideTransform = hideTrigger.transform;
			hidePos = hideTransform.position;
			// The position the cat was placed at in the scene becomes its default shown spot, used
			// when appearPosList is empty. The cat is then moved to the hiding spot.
			appearPos = cachedTransform.position;
			state = State.Idle;
			isHide = true;
			cachedTransform.position = hideTransform.position;
			moveTime = 0f;
			appearTime = 0f;
			gameManager = GameObject.FindObjectOfType<StrokeCatGameManager>();
			// Must come after gameManager is found, since the sprite table is read from it.
			InitNekoSprite();
		}



		void Update()
		{
			// Cats freeze outside the main state, for example during pause, clear or game over.
			if (gameManager.nowStateName != StrokeCatGameManager.stateMain)
			{
				return;
			}
			switch (state)
			{
				case State.Idle:
					StateIdle();
					break;

				case State.Appear:
					StateMove();
					break;

				case State.Hide:
					StateMove();
					break;

				case State.Stroked:
					StateStroked();
					break;

				case State.Beaten:
					StateBeaten();
					break;

			}

		}
		//状態がIdleのときの実行関数
		void StateIdle()
		{
			//フェイント中の場合は再び隠れるようにして登場だけして隠れる
			if (isFeint)
			{
				// An idle cat that is still feinting has just finished its short peek, so it heads
				// straight back.
				Hide();
				return;
			}

			// Only a cat that is out counts time. Once appearTime reaches maxAppearTime it hides;
			// for example, a value of 2 keeps it in view for two seconds.
			if (!isHide)
			{
				appearTime += Time.deltaTime;
				if (appearTime >= maxAppearTime)
				{
					Hide();
				}
			}
		}
		//登場中あるいは退場中の実行関数
		void StateMove()
		{
			//フェイント中はすばやく退場するように
			if (isFeint)
			{
				// Dividing by 0.7 makes a feint move finish in 0.7 of the normal time: with
				// moveSpeed 2, a normal move takes 0.5 s and a feint 0.35 s. The clamp to 1 keeps
				// the lerp from overshooting.
				moveTime = Mathf.Min(moveTime + Time.deltaTime * moveSpeed / 0.7f, 1f);
			}
			else
			{
				moveTime = Mathf.Min(moveTime + Time.deltaTime * moveSpeed, 1f);
			}

			Vector3 newPos = Vector3.Lerp(moveStartPos, moveDestPos, moveTime);
			cachedTransform.position = newPos;
			//登場あるいは退場が終わったらIdle状態へ
			if (moveTime >= 1f)
			{
				// Resetting here makes the next move start from 0.
				moveTime = 0f;
				if (state == State.Hide)
				{
					//フェイント退場中にIdleに戻るとフェイント退場が終了
					isFeint = false;
				}
				ChangeState(State.Idle);
			}
		}

		//状態が撫でられているときの処理
		void StateStroked()
		{
			// The glad face stays for one second before the cat returns to its normal face and
			// retreats.
			strokeTime += Time.deltaTime;
			if (strokeTime >= 1f)
			{
				Normal();
				strokeTime = 0f;
				Hide();
			}
		}
		//殴られているときの処理
		void StateBeaten()
		{
			beatTime += Time.deltaTime;
			if (beatTime >= 1f)
			{
				Normal();
				beatTime = 0f;
				Hide();
			}
		}

		void ChangeState(State nextState)
		{
			state = nextState;
		}

		//隠れる
		void Hide()
		{
			// Starting from the current position lets a retreat begin partway through an
			// appearance, for example after a stroke mid-move.
			moveStartPos = cachedTransform.position;
			moveDestPos = hidePos;
			moveTime = 0f;
			ChangeState(State.Hide);
		}
		//表れる
		public void Appear()
		{

			int rand = UnityEngine.Random.Range(0, 100);
			isFeint = (rand < rateOfFaint) ? true : false;

			moveStartPos = cachedTransform.position;
			//登場位置のリストがある場合は使用する
			if (appearPosList.Length != 0)
			{
				int randIdx = UnityEngine.Random.Range(0, appearPosList.Length);
				appearPos = appearPosList[randIdx];
			}
			if (isFeint)
			{
				//フェイント中は少しだけ顔を出して退散する
				moveDestPos = (Vector2)cachedTransform.position + (appearPos - (Vector2)cachedTransform.position) * 0.7f;
			}
			else
			{
				moveDestPos = appearPos;
			}

			moveTime = 0f;
			ChangeState(State.Appear);
		}

		//隠れているかどうかを返す
		public bool IsHide()
		{
			return isHide;
		}

		//撫でられる状態かどうか
		bool CanStroke()
		{
			// Strokes and hits use the same rule: the cat must be out, not already reacting, and
			// untouched on this outing.
			if (isHide || state == State.Stroked || state == State.Beaten || isTouched)
			{
				return false;
			}
			return true;
		}
		//殴られる状態かどうか
		bool CanBeat()
		{
			if (isHide || state == State.Beaten || isTouched || state == State.Stroked)
			{
				return false;
			}
			return true;
		}
		//撫でられる
		public void Stroke()
		{
			if (!CanStroke())
			{
				return;
			}

			// A stroke on a fully shown idle cat gives two hearts; a stroke while it is moving
			// gives one.
			if (state == State.Idle)
			{
				float angle = 10f;
				Vector3 heartCreatePos = new Vector3(-0.2f, 0.5f, 0f);
				// Each pass flips the sign of angle and x. The first heart goes at (+0.2, 0.5)
				// turned -10 degrees and the second at (-0.2, 0.5) turned +10 degrees, so the pair
				// mirror each other.
				for (int i = 0; i < 2; ++i)
				{
					angle *= -1f;
					heartCreatePos.x = heartCreatePos.x * -1f;
					gameManager.CreateHeart(cachedTransform.position + heartCreatePos, angle);
				}
				Debug.Log("GREAT!!");
			}
			else if (state == State.Hide || state == State.Appear)
			{
				//通常のストローク成功
				float angle = 0f;
				Vector3 heartCreatePos = new Vector3(0f, 0.5f, 0f);
				gameManager.CreateHeart(cachedTransform.position + heartCreatePos, angle);
				Debug.Log("GOOD!");
			}
			isTouched = true;
			BeGlad();
			AudioManager.GetInstance().Play(seWhenStroked, false);
			// StateStroked then counts one second before the cat hides.
			ChangeState(State.Stroked);
		}
		//殴られる
		public void Beat()
		{
			if (!CanBeat())
			{
				return;
			}
			isTouched = true;
			GetAngry();
			AudioManager.GetInstance().Play(seWhenBeaten, false);
			ChangeState(State.Beaten);
		}

		//Neko子オブジェクトのColliderがトリガーに入った際に猫のOnTriggerEnterからコールする
		//引数のHideTriggerはわざわざ取得し直さないようにするために使用
		//隠れるようの当たり判定に触れたので隠れた状態に
		public void TouchHideTrigger(HideTrigger trigger)
		{
			// Other cats' hide triggers are ignored. Reaching its own trigger resets the
			// per-outing flags so the next Appear starts clean.
			if (trigger == hideTrigger)
			{
				Debug.Log("隠れた");
				isHide = true;
				isTouched = false;
				isFeint = false;
				appearTime = 0f;
			}
		}

		//Neko子オブジェクトのColliderがトリガーから出る際に猫のOnTriggerExitからコールする
		//自身と当たり判定が触れた場合、猫の本体の当たり判定がないとき以外はisHideはfalse(画像が見えてる状態)
		//TouchHideTriggerといっしょ
		public void ExitHideTrigger(HideTrigger trigger)
		{
			if (trigger == hideTrigger)
			{
				Debug.Log("表れた");
				isHide = false;
			}
		}

		//ゲームマネージャーのシーン始めにコールして初期化をする
		public void Init()
		{
			// Puts the cat back into its hidden starting condition without choosing a new sprite
			// set.
			state = State.Idle;
			isHide = true;
			isTouched = false;
			isFeint = false;
			cachedTransform.position = hideTransform.position;
			moveTime = 0f;
			appearTime = 0f;
		}
		//ステートの取得
		public Neko.State GetState()
		{
			return state;
		}

		//猫の登場、退散のスピードをセット
		public void SetMoveSpeed(float speed)
		{
			moveSpeed = speed;
		}
		//猫の登場時間をセット
		public void SetAppearTime(float time)
		{
			maxAppearTime = time;
		}
		//顔を出した後隠れるときの確率をセット
		public void SetRateOfFeint(int rate)
		{
			rateOfFaint = rate;
		}
		//嬉しい画像にする
		void BeGlad()
		{
			spriteRenderer.sprite = gladSprite;
		}
		//怒った画像にする
		void GetAngry()
		{
			spriteRenderer.sprite = angrySprite;
		}
		//通常画像にする
		void Normal()
		{
			spriteRenderer.sprite = normalSprite;
		}
		//表示する猫の画像のセット
		void InitNekoSprite()
		{
			spriteRenderer = GetComponent<SpriteRenderer>();
			NekoSpriteDataTeble table = gameManager.nekoSpriteTable;

			//画像以下すべて使用済みならばすべて使用可能状態に
			bool isAllUsed = true;
			// When every entry is already used, all entries are freed first, so the loop below
			// finds an entry as long as the table holds at least one.
			for (int i = 0; i < table.GetTable().Length; ++i)
			{
				if (!table.GetTable()[i].isUsed)
				{
					isAllUsed = false;
					break;
				}
			}
			if (isAllUsed)
			{
				for (int i = 0; i < table.GetTable().Length; ++i)
				{
					table.GetTable()[i].isUsed = false;
				}
			}
			while (true)
			{
				// Retries random indexes until an unused entry turns up.
				int randIdx = Random.Range(0, table.GetTable().Length);
				NekoSpriteData data = table.GetTable()[randIdx];
				if (data.isUsed)
				{
					continue;
				}
				normalSprite = data.normalSprite;
				gladSprite = data.gladSprite;
				angrySprite = data.angrySprite;
				spriteRenderer.sprite = normalSprite;
				// The chosen set also replaces the stroke sound assigned in the inspector.
				seWhenStroked = data.se;
				data.isUsed = true;
				break;
			}
		}
	}
}
