/*
 * Closes the shot view through the linked NekoShotMain when pressed.
 */
using UnityEngine;

public class NekoShotCloseButton : MonoBehaviour {

	public NekoShotMain main;


	public void ButtonPush() {
		main.Close();
	}
}
