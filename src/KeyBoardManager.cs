/*
 * Singleton around Unity's TouchScreenKeyboard: OpenKeyBoard shows a keyboard with its input field
 * hidden, GetKeyBoardText reads the text while it is open, and Update clears the open flag and the
 * text once the user finishes. Later duplicates destroy themselves in Awake.
 */
using UnityEngine;

public class KeyBoardManager : MonoBehaviour
{
	private TouchScreenKeyboard keyBoard;
	private bool isOpenKeyBoard = false;
	public bool IsOpenKeyBoard
	{
		get
		{
			return isOpenKeyBoard;
		}
		protected set
		{
			isOpenKeyBoard = value;
		}
	}

	public static KeyBoardManager Instance;

	private void Awake()
	{
		if (Instance)
		{
			GameObject.Destroy(this.gameObject);
			return;
		}
		Instance = this;
	}

	private void Update()
	{
		if (!isOpenKeyBoard)
		{
			return;
		}
		// Once done, the flag is cleared, so GetKeyBoardText returns null from then on.
		if (keyBoard.done)
		{
			isOpenKeyBoard = false;
			keyBoard.text = string.Empty;
		}
	}

	public void OpenKeyBoard()
	{
		if (isOpenKeyBoard)
		{
			return;
		}
		TouchScreenKeyboard.hideInput = true;
		keyBoard = TouchScreenKeyboard.Open(string.Empty, TouchScreenKeyboardType.Default, true, true);
		isOpenKeyBoard = true;
	}

	public string GetKeyBoardText()
	{
		if (!isOpenKeyBoard)
		{
			return null;
		}
		return keyBoard.text;
	}

	/// <summary>
	/// Hides the keyboard if it is still open and drops the reference; calling this when already
	/// closed only resets the fields.
	/// </summary>
	public void Close()
	{
		if (isOpenKeyBoard)
		{
			keyBoard.active = false;
		}
		keyBoard = null;
		isOpenKeyBoard = false;
	}
}
