using UnityEngine;
using UnityEngine.UI;

namespace Concentration
{
	public class HelpMenu : MonoBehaviour
	{
		// Use this for initialization
		void Start ()
		{
			ConcentrationGameManager gameManager = FindObjectOfType<ConcentrationGameManager>();
			
			//カードの枚数を表示
			Text cardText = transform.FindChild("CardNum").GetComponent<Text>();
			cardText.text = gameManager.GetCardNum() + "まい";
			//クリア条件を表示
			cardText = transform.FindChild("ConditionForCompletion").GetComponent<Text>();
			cardText.text = "おてつき" + gameManager.GetMaxMissedCount() + "回以内でクリア!";
		}
		// Update is called once per frame
		void Update ()
		{

		}
	}
}
