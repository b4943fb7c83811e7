/*
 * Letterboxes the attached camera to a 720:1080 (2:3) picture by setting its normalized viewport
 * rect in Awake, leaving black bars on the sides or on the top and bottom.
 */
using UnityEngine;

public class CameraSetting : MonoBehaviour
{
	float aspectX = 720;
	float aspectY = 1080;
	// Use this for initialization
	void Awake ()
	{
		Camera cameraComp = gameObject.GetComponent<Camera> ();
		cameraComp.rect = CalcAspect ();
	}

	private Rect CalcAspect()
	{
		float aspectRatio = (aspectX / aspectY);

		//*1.0fはint型同士の割り算にならないように
		float screenRatio = Screen.width * 1.0f / Screen.height;

		//画面比と目標比の比率
		float scale = screenRatio / aspectRatio;

		//左右上下に黒帯作る下限値
		Rect rect = new Rect (0.0f, 0.0f, 1.0f, 1.0f);
		// A 1080×1920 screen has ratio 0.5625 against the target 0.667, so scale is 0.84375: the
		// view keeps full width, with height 0.84375 starting at y 0.078.
		if (1.0f > scale) { // 上下さが出ている場合
			// 上下黒帯
			rect.x = 0.0f;
			rect.y = (1 - scale) / 2;
			rect.width = 1.0f;
			rect.height = scale;
		} 
		else { // 左右差が出ている場合
			// 左右黒帯
			float v = 1.0f / scale;
			// A 1536×2048 screen gives scale 1.125, so the width becomes 1/1.125 ≈ 0.889, centred
			// at x ≈ 0.056.
			rect.x = (1 - v) / 2;
			rect.y = 0.0f;
			rect.width = v;
			rect.height = 1.0f;
		}
		return rect;
	}
}
