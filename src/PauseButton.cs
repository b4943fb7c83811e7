/*
 * Toggles the pause menu. Between "Main" and "Pause" it switches state and stops or restarts the
 * timer, then plays the sound effect and flips the menu's visibility. It does nothing when there
 * is no menu, another menu is open, or the state is neither Main nor Pause.
 */
using UnityEngine;
using Concentration;

//ポーズボタンを押したときの挙動を決めるスクリプト
public class PauseButton : MenuButtonBase
{
	MiniGameManagerBase gameManager;
	Timer timer;
	public AudioClip se;

	// Use this for initialization
	void Start()
	{
		gameManager = FindObjectOfType<MiniGameManagerBase>();
		timer = FindObjectOfType<Timer>();
	}

	public void PushPause()
	{
		if (menuObject == null)
		{
			return;
		}

		//自分が出したメニューを閉じれるようにする
		if (IsOtherMenuOpen())
		{
			return;
		}

		Debug.Log("ポーズ画面に移行します");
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
			return;
		}

		//効果音
		AudioManager audioManager = AudioManager.GetInstance();
		audioManager.Play(se, false);

		ChangePauseMenuActive();
	}

	private void ChangePauseMenuActive()
	{
		// The menu is toggled relative to its current active flag, not set from the new state.
		if (menuObject.activeSelf)
		{
			menuObject.SetActive(false);
		}
		else
		{
			menuObject.SetActive(true);
		}
	}
}
