/*
 * Button handler that sets obj active or inactive according to the setActive value chosen in the
 * Inspector.
 */
using UnityEngine;

public class SetActiveButton : MonoBehaviour
{
	public GameObject obj;
	public bool setActive;
	
	public void ButtonPush()
	{
		obj.SetActive(setActive);
	}
}
