/*
 * Button handler that asks DebugMain to switch to the mode chosen on this component in the
 * Inspector.
 */
using UnityEngine;

public class DebugMainButton : MonoBehaviour
{
	public DebugMain.DEBUG_MODE mode;
	public DebugMain main;
	
	public void ButtonPush()
	{
		main.ChengeMode (mode);
	}
}
