/*
 * Debug counter for PlayerPrefs key STAMPNUM. Awake loads and shows the value, and each add or
 * subtract press changes it by one, clamps it to 0 through 6, updates the text and writes it back.
 */
using UnityEngine;

public class DebugStamp : MonoBehaviour
{
	public MyButtoBase addButton;
	public MyButtoBase SubButton;
	public UnityEngine.UI.Text cardNum;
	private int num;

	private void Awake()
	{
		num=PlayerPrefs.GetInt("STAMPNUM",0);
		cardNum.text=string.Empty+num;
	}

	void Update ()
	{
		if(addButton.pushFlag)
		{
			addButton.pushFlag=false;
			num++;

			// Clamping after the step makes presses at the limits harmless: 6 plus one becomes 7
			// and clamps back to 6.
			num=Mathf.Clamp(num,0,6);
			cardNum.text=string.Empty+num;

			PlayerPrefs.SetInt("STAMPNUM",num);
		}

		if(SubButton.pushFlag)
		{
			SubButton.pushFlag=false;
			num--;
			
			num=Mathf.Clamp(num,0,6);
			cardNum.text=string.Empty+num;

			PlayerPrefs.SetInt("STAMPNUM",num);
		}
	}
}
