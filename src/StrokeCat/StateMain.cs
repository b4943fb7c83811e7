/*
 * Runs the timed play phase. Each frame it first checks for time-out and moves to clear or game
 * over, then calls out cats at a fixed interval, and turns the current touch into a stroke or a
 * hit on a cat.
 */
using UnityEngine;
using System;
namespace StrokeCat
{
	public class StateMain : StateBase
	{
		private float time;

		public StateMain(string name, StrokeCatGameManager gameManager) : base(name, gameManager)
		{

		}

		public override void Start()
		{
			//ポーズしてたからきたとき
			if (gameManager.prevStateName == StrokeCatGameManager.statePause)
			{
				return;
			}

			//初期化
			UnityEngine.Random.seed = (int)Time.time;
			time = 0f;
			gameManager.DestroyStartCountLogo();
			gameManager.timer.StartTimeCount();
		}
		public override void Update()
		{
			if (gameManager.timer.isTimeOver)
			{
				//制限時間がきたらGameoverOrGameClearの処理
				if (IsGameClear())
				{
					gameManager.ChangeState(StrokeCatGameManager.stateClear);
				}
				else
				{
					gameManager.ChangeState(StrokeCatGameManager.stateGameover);
				}
				return;
			}

			//猫出現の処理
			time += Time.deltaTime;
			// At each interval, draws below rateOfTwoCatsAppear call out two cats and the rest
			// call out one. For example, a rate of 20 means draws 0 to 19 of 0 to 99 give two
			// cats.
			if (time >= gameManager.everyManySecondsToAppearCat)
			{
				int rand = UnityEngine.Random.Range(0, 100);
				int appearNum = (rand < gameManager.rateOfTwoCatsAppear) ? 2 : 1;

				AppearCat(appearNum);
				time = 0f;
			}

			//ストロークの処理
			Strooke();
		}
		//取得したハート数がクリア回数以上かどうか
		bool IsGameClear()
		{
			// For example, a clear target of 10 clears with 10 hearts, and 9 hearts means game
			// over.
			return gameManager.GetHeartCount() >= gameManager.GetClearCount() ? true : false;
		}
		//猫の出現
		void AppearCat(int appearNum)
		{
			int len = gameManager.nekos.Length;
			for (int i = 0; i < appearNum; ++i)
			{
				// Each cat wanted gets up to len random picks. If none lands on a hidden, idle,
				// non-feinting cat, that one is skipped. A cat already sent out is no longer Idle,
				// so it cannot be picked twice.
				for (int j = 0; j < len; ++j)
				{
					int idx = UnityEngine.Random.Range(0, len);
					//Idle状態でhideでありフェイントを行ってないならば登場
					if (gameManager.nekos[idx].IsHide() &&
						gameManager.nekos[idx].GetState() == Neko.State.Idle &&
						!gameManager.nekos[idx].IsFeint)
					{
						gameManager.nekos[idx].Appear();
						break;
					}
				}
			}
		}
		//ストロークの処理
		void Strooke()
		{

			TouchManager touchManager = gameManager.touchManager;

			//再度タッチが成功するのがおそすぎると思ったから一秒たったらストロークは無効に(仕様)
			if (touchManager.GetTouchTime() >= 1f)
			{
				return;
			}

			//タップならばタップ処理ムーブならばストローク処理
			if (touchManager.IsTap())
			{
				Vector2 tapPos = touchManager.GetTapPos();
				Collider2D col = Physics2D.OverlapPoint(tapPos);

				if (col == null)
				{
					return;
				}

				// A touch on the hide-trigger child collider is credited to its parent cat.
				GameObject obj = col.tag == "NekoHideTrigger" ? col.transform.parent.gameObject : col.gameObject;

				if (obj.tag == "Neko")
				{
					// SendMessage calls the Neko method by name.
					obj.SendMessage("Beat");
				}
			}
			else
			{
				float velocity = touchManager.GetVelocityValue();
				// Drags below 1500 count as strokes, but only after moving more than 0.2 over the
				// object. Swipes of 1500 or more count as hits, with no distance check.
				if (velocity < 1500f)
				{
					if (touchManager.GetMoveDistanceOnObject() <= 0.2f)
					{
						return;
					}

					Collider2D col = touchManager.GetTouchObject();
					if (col == null)
					{
						return;
					}

					GameObject obj = col.tag == "NekoHideTrigger" ? col.transform.parent.gameObject : col.gameObject;

					if (obj.tag == "Neko")
					{
						obj.SendMessage("Stroke");
					}

				}
				else
				{
					Collider2D col = touchManager.GetTouchObject();
					if (col == null)
					{
						return;
					}

					GameObject obj = col.tag == "NekoHideTrigger" ? col.transform.parent.gameObject : col.gameObject;
					if (obj.tag == "Neko")
					{
						obj.SendMessage("Beat");
					}
				}

			}
		}
	}
}
