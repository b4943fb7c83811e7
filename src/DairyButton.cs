/*
 * Plays sound "005", then passes this button's ID to PictourialBookMain on mainObj before
 * switching it to "Diary".
 */
using UnityEngine;

public class DairyButton : MonoBehaviour
{
	public GameObject mainObj;
	public int ID = -1;

	public void ButtonPush()
	{
		AudioManager.Instance.Play("005",false);
		mainObj.GetComponent<PictourialBookMain> ().diaryID=ID;
		mainObj.GetComponent<PictourialBookMain> ().MoveObject("Diary");
	}
}
