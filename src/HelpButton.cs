/*
 * Toggles the help overlay and pauses the game. In the "Main" state it switches to "Pause" and
 * stops the timer; in "Pause" it does the reverse. It then flips the menu's visibility and plays
 * the sound effect. Any other state, a missing menu or another open menu makes the press do
 * nothing.
 */
using UnityEngine;
using Concentration;

//ヘルプボタンを押したときの挙動を決めるスクリプト
public class HelpButton : MenuButtonBase
{
	MiniGameManagerBase gameManager;
	Timer timer;
	bool isHelpMenuActive;
	public AudioClip se;

	// Use this for initialization
	void Start ()
	{
		gameManager = FindObjectOfType<MiniGameManagerBase>();
		timer = FindObjectOfType<Timer>();
	}

	public void PushHelpButton()
	{
		if(menuObject == null)
		{
			return;
		}
		//自分が出したメニューを閉じれるようにする
		if (IsOtherMenuOpen())
		{
			return;
		}

	    if (gameManager.nowStateName == "Main")
	    {
	        gameManager.ChangeState("Pause");
			timer.StopTimeCount();
	    }
	    else if (gameManager.nowStateName == "Pause")
	    {
	        gameManager.ChangeState("Main");
			timer.StartTimeCount();
	    }
		else
		{
			// Returning here keeps the menu and sound untouched outside Main and Pause, for
			// example during the countdown.
			return;
		}

		if (menuObject.activeSelf)
		{
			menuObject.SetActive(false); 
		}
		else
		{
			menuObject.SetActive(true);
		}

		//効果音
		AudioManager audioManager = AudioManager.GetInstance();
		audioManager.Play(se, false);
	}
}
