/*
 * Shows the Timer's time as zero-padded "mm:ss" text. It counts up from timer.time, or counts down
 * as goalTime minus time when isCountDown is set. The Timer and Text references are found once in
 * Start, and the text is rebuilt every frame.
 */
using UnityEngine;

using UnityEngine.UI;
public class ElapsedTime : MonoBehaviour  {

	Timer timer;
	Text text;
	public bool isCountDown = false;
	// Use this for initialization
	void Start () {
	    timer = FindObjectOfType<Timer>();
	    text = GetComponent<Text>();
	}

	// Update is called once per frame
	void Update ()
	{
		if (isCountDown)
		{
			CountDown();
		}
		else
		{
			CountUp();
		}
	}

	//時間をカウントアップする
	void CountUp()
	{
		float fixedTimer = timer.time;

		TimeToString(fixedTimer);
	}

	//時間をカウントダウンする
	void CountDown()
	{
		float fixedTimer = timer.goalTime - timer.time;
		if (fixedTimer <= 0)
		{
			// Clamps at zero so the display shows "00:00" rather than a negative time once the
			// goal time has passed.
			fixedTimer = 0;
		}

		TimeToString(fixedTimer);
	}

	//時間を表す文字列に変換する
	void TimeToString(float time)
	{

		int rowMin;
		int rowSec;

		//変換した時間を変数に代入
		rowMin = (int)time / 60;
		rowSec = (int)time % 60;

		//2桁以下は0を足す
		if (rowMin < 10)
		{
			text.text = "0" + rowMin + ":";
		}
		else
		{
			text.text = rowMin + ":";
		}
		//秒
		if (rowSec < 10)
		{
			text.text += "0" + rowSec;
		}
		else
		{
			text.text += rowSec;
		}
	}
}
