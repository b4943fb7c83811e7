/*
 * Scene singleton that switches the main scene's canvases: Awake shows the default canvas and
 * hides the others, and OpenCanvas activates the canvas for the requested type and records that
 * type as NowSceneType.
 */
using UnityEngine;

public class MainSceneCanvesManager : MonoBehaviour {

	public static MainSceneCanvesManager Instance;

	public GameObject defaultCanvasObj;
	public GameObject menuCanvasObj;
	public GameObject getStampCanvasObj;
    public GameObject NekoShotMain;

	public enum MAINSCENECANVAS_TYPE
	{
		DEFAULT,
		MENU,
		STAMP,
        SHOT
	}
	private MAINSCENECANVAS_TYPE nowSceneType
	{
		get;
		set;
	}
	public MAINSCENECANVAS_TYPE NowSceneType
	{
		get
		{
			return nowSceneType;
		}
		protected set
		{
			nowSceneType = value;
		}
	}

	void Awake()
	{
		if(Instance != null)
		{
			Destroy (this.gameObject);
		} else {

			Instance = this;
		}

		defaultCanvasObj.SetActive(true);
		menuCanvasObj.SetActive(false);
		getStampCanvasObj.SetActive(false);
        NekoShotMain.SetActive(false);
	}

	public void OpenCanvas(MAINSCENECANVAS_TYPE type)
	{
		switch(type)
		{
			// Only DEFAULT hides anything: it hides the menu and stamp canvases but leaves the
			// shot canvas as it was.
			case MAINSCENECANVAS_TYPE.DEFAULT:
				defaultCanvasObj.SetActive(true);
				menuCanvasObj.SetActive(false);
				getStampCanvasObj.SetActive(false);
				break;

			case MAINSCENECANVAS_TYPE.MENU:
				menuCanvasObj.SetActive(true);
				break;

			// STAMP goes through GetStampCanvas.Open rather than activating the object directly.
			case MAINSCENECANVAS_TYPE.STAMP:
				getStampCanvasObj.GetComponent<GetStampCanvas>().Open();
				break;

            case MAINSCENECANVAS_TYPE.SHOT:
                NekoShotMain.SetActive(true);
                break;
		}

        // The type is recorded after the switch, whichever branch ran.
        NowSceneType = type;
		
	}
}
