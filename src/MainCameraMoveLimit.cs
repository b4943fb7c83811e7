/*
 * Keeps a camera inside a rectangle around the midpoint of two Inspector corners. The rectangle
 * shrinks as the orthographic size grows, so a camera that is zoomed out can pan less.
 */
using UnityEngine;

public class MainCameraMoveLimit : MonoBehaviour {

	public GameObject cameraObj;
	Camera cameraComp;

	public Vector2 leftTopPos = new Vector2 (0.0f, 0.0f),rightButtomPos = new Vector2 (0.0f, 0.0f);

	Vector2 centerPos;
	Vector2 moveValue;

	// Use this for initialization
	void Start () {
		// The centre is computed once at Start, so changing the corners later does not move it.
		centerPos =  (leftTopPos + rightButtomPos) / 2;
		cameraComp = cameraObj.GetComponent<Camera> () ;
	}

	public void CheckCameraPosition(){

		// At size 5.4 cameraValue is 1, so x stays within 3.2 and y within 5.4 of the centre; at
		// size 10.4 it is 0 and the camera is pinned to the centre.
		float cameraValue = (10.4f - cameraComp.orthographicSize) / 5.0f;
		Vector2 leftTop = new Vector2 (centerPos.x - 3.2f * cameraValue, centerPos.y + 5.4f * cameraValue), rightButtom = new Vector2 (centerPos.x + 3.2f * cameraValue, centerPos.y - 5.4f * cameraValue)
;
		Vector3 pos = cameraObj.transform.position;
		if( pos.x < leftTop.x ) {
			pos.x = leftTop.x;
		}
		if( pos.y > leftTop.y  ) {
			pos.y = leftTop.y;
		}
		if( pos.x > rightButtom.x ) {
			pos.x = rightButtom.x;
		}
		if( pos.y < rightButtom.y ) {
			pos.y = rightButtom.y;
		}

		cameraObj.transform.position = pos;

	}
}
