/*
 * Debug counter for PlayerPrefs key CARDNUM. Awake loads and shows the value, and each add or
 * subtract press changes it by one, clamps it to 0 through 999, updates the text and writes it
 * back.
 */
using UnityEngine;

public class DebugStampCard : MonoBehaviour
{
	public MyButtoBase addButton;
	public MyButtoBase SubButton;
	public UnityEngine.UI.Text cardNum;
	private int num;

	private void Awake()
	{
		num=PlayerPrefs.GetInt("CARDNUM",0);
		cardNum.text=string.Empty+num;
	}

	void Update ()
	{
		if(addButton.pushFlag)
		{
			addButton.pushFlag=false;
			num++;

			num=Mathf.Clamp(num,0,999);
			cardNum.text=string.Empty+num;

			PlayerPrefs.SetInt("CARDNUM",num);
		}

		if(SubButton.pushFlag)
		{
			SubButton.pushFlag=false;
			num--;
			
			// At 0, subtracting gives -1, which clamps back to 0, so the stored count never goes
			// negative here.
			num=Mathf.Clamp(num,0,999);
			cardNum.text=string.Empty+num;

			PlayerPrefs.SetInt("CARDNUM",num);
		}
	}
}
