/*
 * Clamps the camera's orthographic size to the range from minSize to maxSize, which bounds how far
 * a pinch can zoom in or out.
 */
using UnityEngine;

public class OrthographicSizeLimit : MonoBehaviour {

	public GameObject cameraObj;
	Camera cameraComp;
	public float maxSize = 100.0f;
	public float minSize;
	
	// Use this for initialization
	void Start () {
		cameraComp = cameraObj.GetComponent<Camera> ();
	}

	public void CheckLimit() {

		float orthographicSize = cameraComp.orthographicSize;
		// The maximum is applied first, so if minSize were above maxSize the result would end at
		// minSize.
		if (orthographicSize > maxSize)  {
			orthographicSize = maxSize;
		}
		if (orthographicSize < minSize) {
			orthographicSize = minSize ;
		}
		cameraComp.orthographicSize = orthographicSize;


	}
}
