using UnityEngine;

namespace Concentration
{
	public class MissedCount : MonoBehaviour
	{
		ConcentrationGameManager gameManager;
		UnityEngine.UI.Text text;
		// Use this for initialization
		void Start ()
		{
			gameManager = FindObjectOfType<ConcentrationGameManager>();
			text = GetComponent<UnityEngine.UI.Text>();
		}
		
		// Update is called once per frame
		void Update ()
		{
			text.text = (gameManager.GetMaxMissedCount() - gameManager.GetMissedCount()).ToString();
		}
	}
}
