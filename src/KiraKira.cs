/*
 * Destroy hides this object and then removes it.
 */
using UnityEngine;

public class KiraKira : MonoBehaviour
{
	public void Destroy()
	{
		GetComponent<Animator>().gameObject.SetActive(false);
		Destroy(gameObject);
	}
}
