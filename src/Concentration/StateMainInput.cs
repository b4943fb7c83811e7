/*
 * Reports whether a new tap began this frame and where it is in world space, reading the first
 * touch and, only when no touch exists, the mouse button.
 */
using UnityEngine;

namespace Concentration
{
	public partial class StateMain
	{
		// 新しくタップされたらtrue（カード以外の場所でも）。posはタップしたワールド座標
		private bool CheckInput(out Vector2 pos)
		{
			pos = Vector2.zero;

			// While any touch exists the mouse is not checked, even if the touch is not new.
			if (Input.touchCount > 0)
			{
				Touch touch = Input.GetTouch(0);
				if (touch.phase != TouchPhase.Began)
					return false;

				pos = Camera.main.ScreenToWorldPoint(touch.position);
				return true;
			}

			if (Input.GetMouseButtonDown(0))
			{
				pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				return true;
			}

			return false;
		}
	}
}
