/*
 * Shows the run's collected heart count from the ResultData carried into the result scene.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StrokeCat
{
	public class ResultHeartNum : MonoBehaviour
	{

		void Start()
		{
			ResultData data = GameObject.FindObjectOfType<ResultData>();
			Text text = GetComponent<Text>();
			text.text = data.heartNum.ToString();
		}
	}
}
