/*
 * Shows the bonus string at index, or empty text when index is past the end of the array.
 */
using UnityEngine;

public class LoginBonusText : MonoBehaviour {

	public string[] bonusString;
	public UnityEngine.UI.Text text;



	public  void SetText(int index)
	{
		if(bonusString.Length <= index)
		{
			text.text = string.Empty;
			return;
		}

		text.text = bonusString[index];
	}
}
