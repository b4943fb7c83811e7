/*
 * Groups two cards under one object: Awake takes the first two Card components from itself and its
 * children, and Init gives both the same front sprite, which is what makes them a matching pair.
 */
using UnityEngine;

namespace Concentration
{
	public class Pair : MonoBehaviour
	{

		private Card pairCardA;
		private Card pairCardB;
		private bool isGot = false;

		public Sprite frontSprite;

		//=============================
		// MonoBehaviour
		//=============================
		void Awake()
		{
			var cards = GetComponentsInChildren<Card>();
			pairCardA = cards[0];
			pairCardB = cards[1];
		}

		//=============================
		// Method
		//=============================
		public void Init()
		{


			pairCardA.SetFrontSprite(frontSprite);
			pairCardB.SetFrontSprite(frontSprite);
			isGot = false;
		}
	}
}
