/*
 * Raycast filter that rejects every point, so UI raycasts never hit this object's graphic and
 * reach what lies behind it.
 */
using UnityEngine;

public class TouchIgnor : MonoBehaviour, ICanvasRaycastFilter {

	public bool IsRaycastLocationValid (Vector2 sp, Camera eventCamera)
	{
		return false;
	}
}
