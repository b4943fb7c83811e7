/*
 * Persistent singleton that holds DebugFlag. The first instance survives scene loads, later
 * duplicates destroy themselves, and obj is destroyed when the flag is off.
 */
using UnityEngine;

//	デバックモードのオンオフを設定するスクリプト

public class DebugMode : MonoBehaviour
{
	public static DebugMode Instance;
	public bool DebugFlag;
	public GameObject obj;

	void Awake()
	{
		if(Instance != null)
		{
			Destroy(this.gameObject);
			return;
		}

		Instance = this;

		DontDestroyOnLoad(gameObject);

		if(!DebugFlag)
		{
			Destroy(this.obj);
		}
	}
}
