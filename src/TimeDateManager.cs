/*
 * Persistent singleton that saves the current time under LOGOFF in PlayerPrefs whenever the app
 * loses focus or pauses, and loads it back into LastAppliFocusTime on start, on regaining focus
 * and on resume. The default string is used when nothing has been saved yet, and buff holds the
 * last raw string read.
 */
using System;
using UnityEngine;

public class TimeDateManager : MonoBehaviour
{
	public static TimeDateManager Instance;

	public DateTime LastAppliFocusTime {
		get;
		protected set;
	}
	public string buff;


	//------------------------------------------------------------

	private void Awake()
	{
		if(Instance != null)
		{
			Destroy(this.gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(this.gameObject);

		//ここでPlayerPrefsからロード
		buff = PlayerPrefs.GetString("LOGOFF", "1/1/2015 00:00:00 AM");
		// DateTime.Parse reads the stored text with the current culture and throws on a string it
		// cannot parse.
		LastAppliFocusTime = DateTime.Parse(buff);
	}

	//------------------------------------------------------------

	private void OnApplicationFocus(bool isFocus)
	{
		// The focus and pause callbacks both save on leaving and load on return, so either event
		// on its own keeps the value current.
		if (isFocus)
		{
			FocusIn();
		}
		else
		{
			FocusOut();
		}
	}

	private void OnApplicationPause(bool isPause)
	{
		if (isPause)
		{
			PauseIn();
		}
		else
		{
			PauseOut();
		}
	}

	//------

	private void FocusIn()
	{
		//ここでPlayerPrefsからロード
		buff = PlayerPrefs.GetString("LOGOFF", "1/1/2015 00:00:00 AM");
		LastAppliFocusTime = DateTime.Parse(buff);
	}
	private void FocusOut()
	{
		//ここでPlayerPrefsにセーブする
		PlayerPrefs.SetString("LOGOFF", DateTime.Now.ToString("yyy/MM/dd HH:mm:ss") );
		// Saving at once with PlayerPrefs.Save writes the time to storage before the app goes to
		// the background.
		PlayerPrefs.Save();
	}

	private void PauseIn()
	{
		//ここでPlayerPrefsにセーブする
		PlayerPrefs.SetString("LOGOFF", DateTime.Now.ToString("yyy/MM/dd HH:mm:ss") );
		PlayerPrefs.Save();
	}
	private void PauseOut()
	{
		//ここでPlayerPrefsからロード
		buff = PlayerPrefs.GetString("LOGOFF", "1/1/2015 00:00:00 AM");
		// Performs the same reload as FocusIn and Awake.
		LastAppliFocusTime = DateTime.Parse(buff);
	}

	//------------------------------------------------------------

}
