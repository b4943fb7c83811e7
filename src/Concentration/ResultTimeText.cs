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

			int i = (int)data.time / 60;
			int j = (int)data.time % 60;

			string texttxt = i + " : ";
			if (j < 10)
			{
				texttxt = texttxt + "0" + j;
			}
			else
			{
				texttxt = texttxt + j;
			}

			text.text = texttxt;
		}

		// Update is called once per frame
		void Update()
		{

			if (FadeManager.Instance.IsFadeing)
				return;
		}
	}
}
