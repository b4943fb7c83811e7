/*
 * Handles the buttons inside the pause menu. Giving up moves the manager to "Gameover", and
 * exiting returns to "Main" and restarts the timer. Both then hide the menu and play the sound
 * effect.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Concentration;

public class PauseMenu : MonoBehaviour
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

	public void GiveUp()
	{
		Debug.Log("ギブアップ");
		// The timer isn't restarted here, so it stays stopped from the pause going into game over.
		gameManager.ChangeState("Gameover");
		this.gameObject.SetActive(false);

		//効果音
		AudioManager audioManager = AudioManager.GetInstance();
		audioManager.Play(se, false);
	}

	public void ExitPause()
	{
		Debug.Log("ポーズ画面から抜ける");
		gameManager.ChangeState("Main");
		timer.StartTimeCount();
		this.gameObject.SetActive(false);

		//効果音
		AudioManager audioManager = AudioManager.GetInstance();
		audioManager.Play(se, false);
	}
}
