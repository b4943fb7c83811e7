/*
 * Stores the current time under PlayerPrefs key LOGOFF whenever the app loses focus. On Start it
 * reads the stored value into the public string fields, along with the current time and a computed
 * time span.
 */
using UnityEngine;
using System;

public class LogOffDate : MonoBehaviour
{
	public string date;
	public string date3;
	public string date1;

	// Use this for initialization
	void Start ()
	{
		date=PlayerPrefs.GetString("LOGOFF","1/1/2015 00:00:00 AM");

		DateTime now=DateTime.Now;
		date3=now.ToString("yyy/MM/dd HH:mm:ss");
		
		DateTime datetime=DateTime.Parse(date);
		// The span is measured from 366 days before the stored time, so date1 holds the time since
		// that moment plus 366 days.
		datetime=datetime.AddDays(-366);
		TimeSpan ts=now-datetime;
		date1=ts.ToString();
	}
	
	void OnApplicationFocus(bool isFocus)
	{
		if(isFocus)
		{
		}
		else
		{
			Focus();
		}
	}

	void Focus()
	{
		PlayerPrefs.SetString("LOGOFF",DateTime.Now.ToString("yyy/MM/dd HH:mm:ss"));
	}
}
