/*
 * Shows the scene's ResultData time as minutes and zero-padded seconds, so 65.3 seconds becomes "1
 * : 05"; minutes are not padded.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Concentration
{
	public class ResultTimeText : MonoBehaviour
	{
		// Use this for initialization
		void Start()
		{
			var data = FindObjectOfType<ResultData>();
			var text = GetComponent<Text>();

			int minutes = (int)data.time / 60;
			int seconds = (int)data.time % 60;

			string timeText = minutes + " : ";
			if (seconds < 10)
			{
				timeText = timeText + "0" + seconds;
			}
			else
			{
				timeText = timeText + seconds;
			}

			text.text = timeText;
		}

		// Update is called once per frame
		void Update()
		{

			if (FadeManager.Instance.IsFadeing)
				return;
		}
	}
}
