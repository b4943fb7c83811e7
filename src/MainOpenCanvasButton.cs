/*
 * Plays a sound and asks the main-scene canvas manager to open the canvas chosen by type.
 */
using UnityEngine;

public class MainOpenCanvasButton : MonoBehaviour {

	public MainSceneCanvesManager.MAINSCENECANVAS_TYPE type;

	public void ButtonPush()
	{
		AudioManager.Instance.Play("005", false);
		MainSceneCanvesManager.Instance.OpenCanvas(type);
	}
}
