/*
 * Button handler that asks GameManager to move to the scene named in the scene field.
 */
using UnityEngine;

public class LoadLevelButton : MonoBehaviour
{
	public string scene;

	public void ButtonPush()
	{
		GameManager.Instance.MoveScene (scene);
	}
}
