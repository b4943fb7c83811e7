/*
 * Prepares the Concentration board when the start state begins, then starts the countdown once
 * fading ends. On a new game, Start activates and initializes every card and pair, shuffles the
 * cards and resets the pair count. On a continue it only turns back the cards that are neither
 * taken nor already turned. Both paths reset the missed count and the timer. Update waits while
 * FadeManager is fading and then calls StartCount whenever the count logo isn't showing.
 */
using UnityEngine;

namespace Concentration
{
    public class StateStart : StateBase
    {
		public StateStart(string name, ConcentrationGameManager gameManager)
			: base(name, gameManager){}

		public override void Start()
		{
			// The choice between laying out a new board and keeping the current one depends
			// entirely on the manager's isContinue flag.
			if (!gameManager.isContinue)
			{
				SetCard();
				gameManager.ResetGetPaeirNum();
			}
			else
			{
				//セットしないでひっくり返すだけ
				ReverseAllCard();
			}

			// This runs on both branches, so a continued game starts again with a full allowance
			// of misses and a fresh timer.
			gameManager.ResetMissedCount();

			gameManager.timer.ResetTime();
		}

        public override void Update()
        {
			Debug.Log ("げーむすたーと");

			if (FadeManager.Instance.IsFadeing)
			{
				return;
			}

			//カウント中の演出が終わっていたら
			if (!gameManager.IsStartCountLogoAppear())
			{
				gameManager.StartCount();
			}
		}

		//カードをセットする
		private void SetCard()
		{
			//カードをActiveにする
			foreach (Card card in gameManager.cards)
			{
				card.gameObject.SetActive(true);
				// Cards are activated before Init, and pairs are initialized before activation, so
				// each object's Init runs in that order.
				card.Init();
			}

			//ペアをActiveにする
			foreach (Pair pair in gameManager.pairs)
			{
				pair.Init();
				pair.gameObject.SetActive(true);
			}

			//カードをシャッフル
			int cardNum = gameManager.cards.Length;
			// Does cardNum × 4 random swaps, e.g. 64 swaps for 16 cards. When both indices match,
			// the card swaps with itself and nothing changes.
			for (int i = 0; i < cardNum * 4; i++)
			{
				int index = Random.Range(0, cardNum);
				int otherIndex = Random.Range(0, cardNum);
				SwapCardsPosition(gameManager.cards[index], gameManager.cards[otherIndex]);
			}
		}

		//渡されたカードの位置を入れ替える
		private void SwapCardsPosition(Card cardA, Card cardB)
		{
			// Only world positions are exchanged; the cards array keeps its order.
			Vector3 pos = cardA.transform.position;
			cardA.transform.position = cardB.transform.position;
			cardB.transform.position = pos;
		}

		//カードをめくるアニメーションを開始する
		private void ReverseAllCard()
		{
			//カードをヒックリ返す(すでにとっている、めくっていたら反応しない)
			foreach (Card card in gameManager.cards)
			{
				//とっているか、めくっていたら処理を飛ばす
				if (card.IsGot() || card.IsReverse())
				{
					continue;
				}

				card.StartReverseAnimation();
			}
		}
	}
}
