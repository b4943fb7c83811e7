/*
 * Handles the start-countdown logos. Each logo's CountDown activates the next logo in the chain
 * and rewinds its Animator to time 0. GameStart tells the parent StartCountController the count is
 * over and switches the manager to the "Main" state. The remaining methods hide the logo or play
 * its sound effects.
 */
using UnityEngine;
using Concentration;

public class CountLogo : MonoBehaviour
{
	MiniGameManagerBase gameManager;
	public GameObject next;

	public AudioClip countSe;
	public AudioClip startSe;

	// Use this for initialization
	void Start ()
	{
		gameManager = FindObjectOfType<MiniGameManagerBase>();
	}

	//カウントスタートさせる
	public void CountDown ()
	{
		// A null next marks the last logo in the chain, so the countdown simply stops there.
		if (next == null)
		{
			return;
		}

		Animator animator = next.GetComponent<Animator>();
		animator.gameObject.SetActive(true);
		animator.SetTime(0);
	}

	//ゲームスタートさせる
	public void GameStart ()
	{
		transform.parent.GetComponent<StartCountController>().FinishCount();

		gameManager.ChangeState("Main");
	}

	//アニメを終了させる
	public void FinshAnima ()
	{
		GetComponent<Animator>().gameObject.SetActive(false);
	}

	//カウントのSEを鳴らす
	public void PlayCountSE()
	{
		AudioManager.Instance.Play(countSe, false);
	}

	//スタートのSEを鳴らす
	public void PlayStartSE()
	{
		AudioManager.Instance.Play(startSe, false);
	}
}
