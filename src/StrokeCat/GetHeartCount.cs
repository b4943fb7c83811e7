/*
 * Shows the hearts collected so far in the attached Text, and rereads the game manager's count
 * every frame so the label follows each change.
 */
using UnityEngine;
using UnityEngine.UI;



namespace StrokeCat
{
	public class GetHeartCount : MonoBehaviour
	{
		private StrokeCatGameManager gameManager;
		private Text text;
		void Start()
		{
			gameManager = GameObject.FindObjectOfType<StrokeCatGameManager>();
			text = GetComponent<Text>();
		}

		void Update()
		{
			text.text = gameManager.GetHeartCount().ToString();
		}
	}

}
