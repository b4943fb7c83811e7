/*
 * Button that deletes one stored date key chosen in the Inspector, either LOGINDAY or
 * BONUSLOGINDAY; NONE deletes nothing.
 */
using UnityEngine;

public class DeleteDateButton : MonoBehaviour
{
	public DATE_TYPE type;

	public enum DATE_TYPE
	{
		NONE,
		/// <summary>
		/// LOGIN_DAY is 10 and LOGINBOUNU_DAY is 11, and serialized scenes store these numbers.
		/// </summary>
		LOGIN_DAY=10,
		LOGINBOUNU_DAY,
	}

	public void ButtonPush()
	{
		switch( type )
		{
		case DATE_TYPE.LOGIN_DAY:
			PlayerPrefs.DeleteKey("LOGINDAY");
			break;
			
		case DATE_TYPE.LOGINBOUNU_DAY:
			PlayerPrefs.DeleteKey("BONUSLOGINDAY");
			break;
		}
	}
}
