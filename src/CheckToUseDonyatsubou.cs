/*
 * Keeps one confirmation canvas alive across scene loads, starting hidden, while later copies
 * destroy themselves; a caller stores a callback and shows the object, then Yes runs the callback
 * and hides it, and No only hides it.
 */
using UnityEngine;
using System;

public class CheckToUseDonyatsubou : MonoBehaviour
{
	private static CheckToUseDonyatsubou instance;
	public static CheckToUseDonyatsubou Instance
	{
		get
		{
			return instance;
		}
	}
	private Canvas canvas;
	private Action callback;
	private void Awake()
	{
		if( instance == null )
		{
			instance = this;
			canvas = GetComponent<Canvas>();
			DontDestroyOnLoad( gameObject );
			gameObject.SetActive( false );
		}
		else
		{
			gameObject.SetActive( false );
			Destroy( gameObject );
		}
	}

	void OnEnable()
	{
		if( Camera.allCamerasCount > 0 )
		{
			// Rebinds the canvas to the current scene's main camera each time it is shown.
			canvas.worldCamera = Camera.main;
		}
	}

	public void SetCallbak( Action callback )
	{
		this.callback = callback;
	}

	public void Yes()
	{
		callback();
		gameObject.SetActive( false );
	}

	public void No()
	{
		gameObject.SetActive( false );
	}
}
