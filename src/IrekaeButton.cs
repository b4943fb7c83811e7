/*
 * One selection button per ID: each frame it shows usingImageObj while NekoDateManager marks the
 * ID as in use, and on push it asks IrekaeMain to open the dialog for that ID.
 */
using UnityEngine;

public class IrekaeButton : MonoBehaviour {

	public GameObject usingImageObj;
	public GameObject mainObj;


	/// <summary>
	/// Set by SetImage when the ID is not released; from then on ButtonPusu ignores pushes.
	/// </summary>
	private bool isNoReleaseFlag = false;

	private int _id;
	public int ID
	{
		get
		{
			return _id;
		}
		set
		{
			_id = value;
		}
	}

	void Awake()
	{
		usingImageObj.SetActive(false);
	}

	void Update()
	{
		// Polled every frame so the in-use mark follows changes made elsewhere; an ID of -1 always
		// hides the mark.
		if( ID != -1)  usingImageObj.SetActive(NekoDateManager.Instance.GetIsUsing(ID));
		else usingImageObj.SetActive(false);
	}

	public void SetImage()
	{

		if(! NekoDateManager.Instance.GetIsReleaseFlag(ID))
		{
			this.isNoReleaseFlag = true;
			return;
		}

		if( ID != -1)  this.gameObject.GetComponent<UnityEngine.UI.Image>().sprite = NekoDateManager.Instance.GetSelectOffSprite(ID);
	}


	public void ButtonPusu()
	{
		// Pushes made during a fade are dropped.
		if(FadeManager.Instance.IsFadeing)
		{
			return;
		}

		if(!this.isNoReleaseFlag)
		{
			AudioManager.Instance.Play("005", false);
			mainObj.GetComponent<IrekaeMain>().OpneDialog(ID);
		}
	}
}
