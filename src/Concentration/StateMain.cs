/*
 * Runs play: each frame it handles a tap to open a card, then checks an opened pair, then tests
 * the miss limit before the pair total. openCard and openCardNum hold up to two face-up cards, and
 * doCheckPair blocks further opening until CheckPair has judged them once.
 */
using UnityEngine;

namespace Concentration
{
	public partial class StateMain : StateBase
	{
		private int maxPairNum;
		private Timer timer;

		// めくったカードを記憶しておくための物
		private Card[] openCard;
		private int openCardNum;
		private bool doCheckPair;

		public StateMain(string name, ConcentrationGameManager gameManager) : base(name, gameManager)
		{
			// Reads pairs in the constructor, so the manager must create the cards before it
			// builds the states.
			maxPairNum = gameManager.pairs.Length;
			timer = Object.FindObjectOfType<Timer>();

			openCard = new Card[2];
		}

		public override void Start()
		{
			// Coming back from Pause keeps the timer and the cards already open.
			if (gameManager.prevStateName == ConcentrationGameManager.statePause)
				return;

			timer.StartTimeCount();
			gameManager.DestroyStartCountLogo();

			openCardNum = 0;
			ReversrAllCard();
		}

		public override void Update()
		{
			OpenCard();
			CheckPair();

			if (gameManager.GetMissedCount() >= gameManager.GetMaxMissedCount())
			{
				gameManager.ChangeState(ConcentrationGameManager.stateGameover);

				timer.StopTimeCount();
			}
			else if (gameManager.GetGetPairNum() >= maxPairNum)
			{
				gameManager.ChangeState(ConcentrationGameManager.stateClear);

				timer.StopTimeCount();
			}
		}

		private void OpenCard()
		{
			if (!CanOpenCard())
				return;

			Vector2 pos;
			if (!CheckInput(out pos))
				return;

			// Two cards still open after a check means a miss, so the next tap turns both back
			// instead of opening a third.
			if(openCardNum >= 2)
			{
				if (!doCheckPair)
				{
					ReverseCard();
					return;
				}

				return;
			}

			// ここからめくる動作
			Collider2D hitObj = Physics2D.OverlapPoint(pos);
			if (hitObj == null)
			{
				return;
			}
			if (hitObj.name == "CardA" || hitObj.name == "CardB")
			{
				Card card = hitObj.GetComponent<Card>();

				// Tapping the first open card again is ignored.
				if (openCard[0] == card)
					return;

				if (card.CanOpen())
				{
					Debug.Log("カードをめくります");
					openCard[openCardNum] = card;
					openCard[openCardNum].StartOpenAnimation();
					openCardNum++;

					if(openCardNum >= 2)
					{
						doCheckPair = true;
					}
				}
				else
				{
					openCard[openCardNum] = null;
				}
			}

		}

		private void ReversrAllCard()
		{
			foreach(var card in gameManager.cards)
			{

				if (card.IsGot() || card.IsReverse())
					continue;

				card.StartReverseAnimation();
			}
		}

		private void ReverseCard()
		{
			for (int i = 0; i < openCard.Length; i++)
			{
				openCard[i].StartReverseAnimation();
				openCard[i] = null;
			}

			Debug.Log("めくったカードを裏にします");

			openCardNum = 0;
		}

		private bool CanOpenCard()
		{

			if(doCheckPair)
			{
				return false;
			}
			return true;
		}


		private bool IsOpenCardPair()
                {
                        // Cards count as a match when they share a parent, as the two cards under
                        // one Pair do.
                        if (openCard[0].transform.parent == openCard[1].transform.parent)
                        {
                                return true;
                        }

                        return false;
                }

		private void CheckPair()
		{
			if (!doCheckPair)
				return;

			// Waits until both cards have finished opening, since isReverse turns false only when
			// Card.Open runs.
			for (int i = 0; i < openCard.Length; i++)
			{
				if (openCard[i] == null)
					return;

				if (openCard[i].IsReverse())
					return;
			}


                        if (IsOpenCardPair())
                        {
                                for (int i = 0; i < openCard.Length; i++)
                                {
                                        openCard[i].Get();
                                        openCard[i] = null;
                                }

				gameManager.IncreaseGetPairNum();

				openCardNum = 0;
			}
                        else
                        {
				// On a miss both cards stay face up, with openCardNum at 2, until the next tap
				// reverses them.
				gameManager.IncreadeMissedCount();
			}

			// Cleared after either outcome so each opened pair is judged once.
			doCheckPair = false;
		}
	}
}
