/*
 * Debug toggle for one furniture ID's unlock flag. Awake reads key "Furnirure" + ID + "R" (1 means
 * released, any other value not) and shows obj to match. Each press flips the flag and writes 0 or
 * 1 back; for example, ID 3 uses key "Furnirure3R".
 */
using UnityEngine;

public class DebugFurnitureReleaseDate: MonoBehaviour
{
	public GameObject obj;
	private bool isRelease;
	public int ID=-1;
	public bool flag=true;

	private void Awake()
	{
		int release = PlayerPrefs.GetInt ("Furnirure" + ID + "R", 0);

		if (release == 1)
		{
			isRelease=true;
		}
		else
		{
			isRelease=false;
		}
		obj.SetActive (isRelease);

		// With flag false the marker stays hidden and ButtonPush ignores presses.
		if(!flag)
		{
			obj.SetActive(false);
		}
	}

	public void ButtonPush()
	{
		if (!flag)
		{
			return ;
		}

		int release = 0;

		if (isRelease)
		{
			isRelease=false;
			release=0;
		}
		else
		{
			isRelease=true;
			release=1;
		}

		obj.SetActive (isRelease);

		// This only writes to PlayerPrefs in memory; the panel's Close calls Save.
		PlayerPrefs.SetInt("Furnirure"+ID+"R",release);
	}
}
