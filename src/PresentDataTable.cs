/*
 * Collects the PresentData components under one persistent object so ItemPresenter can read them
 * as an array. Only the first instance survives; later copies destroy themselves in Awake. The
 * array is filled once, and ItemPresenter destroys this object after processing it.
 */
using UnityEngine;

//プレゼントの一覧を持つクラス
public class PresentDataTable : MonoBehaviour
{
	private static PresentDataTable instance;

	public PresentData[] presentDataTable { get; private set; }
	public int presentCount { get { return presentDataTable.Length; } }

	private void Awake()
	{
		if (instance == null)
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
			// Filled once here, so presents added later aren't seen. presentCount reads this array
			// and must not be used before Awake has run.
			presentDataTable = GetComponentsInChildren<PresentData>();
			Debug.Log("プレゼントが" + presentCount + "こあります");
		}
		else
		{
			Destroy(gameObject);
		}
	}
}
