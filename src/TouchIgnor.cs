using UnityEngine;

public class TouchIgnor : MonoBehaviour, ICanvasRaycastFilter {

	public TouchIgnor(){}
	
	public bool IsRaycastLocationValid (Vector2 sp, Camera eventCamera)
	{
		return false;
	}
}
