/*
 * Reassigns the Canvas's world camera to Camera.main every frame, so it follows whichever camera
 * is currently main.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugCanvas : MonoBehaviour
{
	private Canvas canvas;

	private void Awake()
	{
		canvas=gameObject.GetComponent<Canvas>();
	}

	private void Update()
	{
		canvas.worldCamera =Camera.main;
	}
}
