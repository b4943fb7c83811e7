using UnityEngine;
using UnityEngine.UI;

namespace Concentration
{
	public class NumOfGetPair : MonoBehaviour
	{

		ConcentrationGameManager gameManager;
		Text text;
		// Use this for initialization
		void Start()
		{
			gameManager = FindObjectOfType<ConcentrationGameManager>();
			text = GetComponent<Text>();
		}

		// Update is called once per frame
		void Update()
		{
			text.text = gameManager.GetGetPairNum().ToString();
		}
	}
}
