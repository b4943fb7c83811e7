/*
 * Plays the result sound once at start, and only when the result animation is set to play.
 */
using UnityEngine;

public class ResultSE : MonoBehaviour {

	public AudioClip seWhenResult;
	public AudioClip seClap;

	void Start()
	{
		if(ResultSceneController.DoPlayAnima())
		{
			AudioManager.GetInstance().Play(seWhenResult,false);
		}
	}
}
