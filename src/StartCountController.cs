/*
 * Controls the start countdown. Awake hides each child, and StartCount shows the child named
 * "Count3" and rewinds its Animator. isCount stays true from then until FinishCount is called.
 */
using UnityEngine;

public class StartCountController : MonoBehaviour 
{
	private MiniGameManagerBase gameManager;
	private bool isCount = false;

	public bool IsCount()
	{
		return isCount;
	}

	void Awake () 
	{
		gameManager = FindObjectOfType<MiniGameManagerBase>();

		// Each child needs an Animator, because its object is reached through that component.
		for(int i=0;i<transform.childCount;i++)
		{
			Transform child = transform.GetChild(i);
			Animator anim = child.GetComponent<Animator>();
			anim.gameObject.SetActive(false);
		}
	}

	//カウント（数字を入れる+アニメーション開始）
	public void StartCount()
	{
		for(int i=0;i<transform.childCount;i++)
		{
			Transform child = transform.GetChild(i);
			if(child.name == "Count3")
			{
				Animator anim = child.GetComponent<Animator>();
				anim.gameObject.SetActive(true);
				anim.SetTime(0);
				isCount = true;
			}
		}
	}

	public void FinishCount()
	{
		isCount = false;
	}
}
