/*
 * Fills the help screen's labels once at start by scanning direct children by name: ClearHeartNum
 * gets text built from the game manager's clear target, TimeLimit gets a fixed hint, and other
 * children are left alone.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StrokeCat
{
	public class HelpMenu : MonoBehaviour
	{
		void Start()
		{
			for (int i = 0; i < transform.childCount; ++i)
			{
				Transform child = transform.GetChild(i);
				if (child.name == "ClearHeartNum")
				{
					StrokeCatGameManager gameManager = GameObject.FindObjectOfType<StrokeCatGameManager>();
					Text text = child.GetComponent<Text>();
					text.text = "ハートを" + gameManager.GetClearCount() + "個以上でクリア";
				}
				else if (child.name == "TimeLimit")
				{
					Text text = child.GetComponent<Text>();
					text.text = "時間内にできるだけ多くのハートをゲットしよう";
				}
			}
		}

	}
}
