using UnityEngine;
using UnityEngine.UI;

namespace Concentration
{
	public class ResultMissedCountText : MonoBehaviour
	{

		// Use this for initialization
		void Start()
		{
			var data = FindObjectOfType<ResultData>();
			var text = GetComponent<Text>();

			text.text = data.missedCount.ToString();
		}

		// Update is called once per frame
		void Update()
		{

		}
	}
}
