/*
 * Shrinks the attached object horizontally with the time left. The x scale is the remaining time
 * over the limit, clamped to 0..1; for example, 45 of 60 seconds left gives 0.75.
 */
using UnityEngine;

namespace StrokeCat
{
	public class TimeGauge : MonoBehaviour
	{

		private Timer timer;
		private SpriteRenderer spriteRenderer;
		private float max;
		private float min;
		void Start()
		{
			timer = GameObject.FindObjectOfType<Timer>();
			spriteRenderer = GetComponent<SpriteRenderer>();
		}

		void Update()
		{
			float gaugeValue = timer.goalTime - timer.time;
			float rate = gaugeValue / timer.goalTime;
			rate = rate <= 0f ? 0f : rate;
			rate = rate >= 1f ? 1f : rate;
			transform.localScale = new Vector3(rate, 1f, 1f);
		}
	}
}
