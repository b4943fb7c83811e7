/*
 * Yes/no dialog for one ID in two modes: CHECK hands the ID on and loads the position-select
 * scene, while CANCEL resets the ID's placement and closes. OpenDialog sets the mode, the ID and
 * the matching sprites, and PushYes acts on the mode from the last OpenDialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectNekoDialog : MonoBehaviour
{
	public Sprite[] dialogueSprite;
	public Image dialogueImage;

	public Sprite[] yesButtonSprite;

	public Image yesButtonImage;


	public Sprite[] cancelButtonSprite;

	public Image cancelButtonImage;


	public GameObject selectNekoDateObj;

	public Image nekoImage;

	/// <summary>
	/// Stays -1 until OpenDialog sets an ID.
	/// </summary>
	public int ID = -1;

	public enum DIALOGUE_MODE
	{
		NONE	= 0,
		CHECK	= 1,
		CANCEL	= 2
	}
	private DIALOGUE_MODE dialogueMode;


	private void Awake()
	{
		CloseDialog();
	}

	public void OpenDialog(DIALOGUE_MODE mode, int _ID)
	{
		gameObject.SetActive(true);
		ID = _ID;
		dialogueMode = mode;
		// Sprites at index 0 belong to CHECK and those at index 1 to CANCEL, though both modes use
		// cancelButtonSprite[0]; NONE changes no sprites.
		switch(dialogueMode)
		{
			case DIALOGUE_MODE.CHECK:
				dialogueImage.sprite = dialogueSprite[0];
				yesButtonImage.sprite = yesButtonSprite[0];
				cancelButtonImage.sprite = cancelButtonSprite[0];
				break;

			case DIALOGUE_MODE.CANCEL:
				dialogueImage.sprite = dialogueSprite[1];
				yesButtonImage.sprite = yesButtonSprite[1];
				cancelButtonImage.sprite = cancelButtonSprite[0];
				break;
		}

		nekoImage.sprite = NekoDateManager.Instance.GetCheckSprite(ID);
	}

	public void CloseDialog()
	{
		gameObject.SetActive(false);
	}

	public void PushYes()
	{
		switch(dialogueMode)
		{
			case DIALOGUE_MODE.CHECK:
				// The ID goes to SelectCatDate before the scene load so it survives the load.
				SelectCatDate.Instance.CatchData(ID);
				GameManager.Instance.LoadLevel("selectnekoposition", "SelectNekoPosition", 0.3f);
				break;

			case DIALOGUE_MODE.CANCEL:
				// Clears the stored placement for this ID and closes without loading a scene.
				PlaceDateManager.Instance.ResetPlaceDateNekoID(ID);
				CloseDialog();
				break;
		}
	}

	public void PushNo()
	{
		CloseDialog();
	}
}
