/*
 * Copies StampDateManager's card count to this object's Text every frame, skipping any frame where
 * the Text or the manager instance is missing.
 */
using UnityEngine;

public class StampCardNumText : MonoBehaviour
{
	private UnityEngine.UI.Text text;
	
	//最初にやるやつ
	private void Awake()
	{
		text=gameObject.GetComponent<UnityEngine.UI.Text> ();
	}
	
	//毎フレーム
	private void Update()
	{
		if(text!=null && StampDateManager.Instance!=null)
		{
			text.text=string.Empty+StampDateManager.Instance.GetCardNum();
		}
	}
}
