/*
 * Save-data debug panel. Awake copies four TUTORIALFLAG keys into toggles and turns two action
 * toggles off before hiding. Close writes the toggles back, may overwrite LOGINDAY or wipe every
 * key, saves, and returns DebugMain to DEFAULT.
 */
using UnityEngine;

public class DebugSaveDateMain : MonoBehaviour
{
	public DebugMain main;
	public MyButtoBase button;
	public UnityEngine.UI.Toggle tutorialToggle;
	public UnityEngine.UI.Toggle tutorialToggle2;
	public UnityEngine.UI.Toggle tutorialToggle3;
	public UnityEngine.UI.Toggle tutorialToggle4;
	public UnityEngine.UI.Toggle loginDateToggle;
	public UnityEngine.UI.Toggle allDateToggle;

	// Use this for initialization
	private void Awake()
	{
		// Any nonzero stored value turns the toggle on; a missing key reads as 0 and turns it off.
		if(PlayerPrefs.GetInt("TUTORIALFLAG1",0)==0)
		{
			tutorialToggle.isOn=false;
		}
		else
		{
			tutorialToggle.isOn=true;
		}

		if(PlayerPrefs.GetInt("TUTORIALFLAG2",0)==0)
		{
			tutorialToggle2.isOn=false;
		}
		else
		{
			tutorialToggle2.isOn=true;
		}

		if(PlayerPrefs.GetInt("TUTORIALFLAG3",0)==0)
		{
			tutorialToggle3.isOn=false;
		}
		else
		{
			tutorialToggle3.isOn=true;
		}

		if(PlayerPrefs.GetInt("TUTORIALFLAG4",0)==0)
		{
			tutorialToggle4.isOn=false;
		}
		else
		{
			tutorialToggle4.isOn=true;
		}

		// These two toggles trigger one-time actions in Close rather than mirroring stored flags,
		// so they start off when the panel is created.
		loginDateToggle.isOn=false;
		allDateToggle.isOn=false;

		// Hiding happens after the toggles are filled, so they already show the stored values on
		// the first Open.
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if( button.pushFlag )
		{
			button.pushFlag = false;
			Close();
		}
	}
	
	public void Open()
	{
		gameObject.SetActive(true);
	}
	
	public void Close()
	{
		if(tutorialToggle.isOn)
		{
			PlayerPrefs.SetInt("TUTORIALFLAG1",1);
		}
		else
		{
			PlayerPrefs.SetInt("TUTORIALFLAG1",0);
		}

		if(tutorialToggle2.isOn)
		{
			PlayerPrefs.SetInt("TUTORIALFLAG2",1);
		}
		else
		{
			PlayerPrefs.SetInt("TUTORIALFLAG2",0);
		}

		if(tutorialToggle3.isOn)
		{
			PlayerPrefs.SetInt("TUTORIALFLAG3",1);
		}
		else
		{
			PlayerPrefs.SetInt("TUTORIALFLAG3",0);
		}
		
		if(tutorialToggle4.isOn)
		{
			PlayerPrefs.SetInt("TUTORIALFLAG4",1);
		}
		else
		{
			PlayerPrefs.SetInt("TUTORIALFLAG4",0);
		}
		
		if(loginDateToggle.isOn)
		{
			PlayerPrefs.SetString("LOGINDAY","1/1/2015 00:00:00 AM");
		}
		
		// DeleteAll runs after the tutorial flags and LOGINDAY are written, so with this toggle on
		// it erases those writes too.
		if(allDateToggle.isOn)
		{
			PlayerPrefs.DeleteAll();
		}

		// Flushes the writes or the deletion before leaving the panel.
		PlayerPrefs.Save();
		
		main.ChengeMode(DebugMain.DEBUG_MODE.DEFAULT);
		gameObject.SetActive(false);
	}
}
