/*
 * Destroys its own object unless a DebugMode instance exists with DebugFlag on.
 */
using UnityEngine;

public class TitleDebug : MonoBehaviour
{
	private void Awake()
	{
		if(!DebugMode.Instance || !DebugMode.Instance.DebugFlag)
		{
			Destroy(this.gameObject);
		}
	}
}
