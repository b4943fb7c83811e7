/*
 * Counts elapsed seconds only while started. The states start, stop and reset it, and isTimeOver
 * compares the count with the goal taken from level data.
 */
using UnityEngine;

public class Timer : MonoBehaviour
{
	public float time { get; private set; }
	public float goalTime { get; private set; }

	private bool doUpdate;
	public bool isTimeOver
	{
		get { return time >= goalTime ? true : false; }
	}

	void Update()
	{
		if (doUpdate)
		{
			time += Time.deltaTime;

			//表示9:581になったのでリミット系にしといた
			if (time >= (60f * 59f) + 59f)
			{
				time = 59f + (59f * 60);
			}
		}
	}
	//時間のリセット
	public void ResetTime()
	{
		time = 0f;
	}
	//タイマー開始
	public void StartTimeCount()
	{
		doUpdate = true;
	}
	//タイマー停止
	public void StopTimeCount()
	{
		doUpdate = false;
	}

	public void SetGoalTime(float goal)
	{
		goalTime = goal;
	}
}
