/*
 * Caches this object's Text in Awake so SetString can replace its text.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITextString : MonoBehaviour {
	private Text comp;
	
	private void Awake()
	{
		comp=gameObject.GetComponent<Text> ();
		
	}
	
	public void SetString(string str)
	{
		comp.text=str;
	}
}
