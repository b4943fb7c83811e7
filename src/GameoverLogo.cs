/*
 * Runs the game-over logo and the dark overlay behind it. Each time the logo is enabled, it
 * creates a fresh BlackTexture copy. Every frame it pushes blackTexAlpha into that copy, so
 * animating the field fades the overlay. Input is ignored until FinishAnima sets the flag. After
 * that, a Fire1 press or any touch opens the continue menu with the overlay and hides the logo.
 */
using UnityEngine;
using Concentration;

public class GameoverLogo : MonoBehaviour
{
	private MiniGameManagerBase gameManager;
	private Texture2D blackTexture;

	private SpriteRenderer spriteRenderer;

	private BlackTexture cloneBlackTexture;
	private bool isAnimaFinish;

	public float blackTexAlpha;
	public GameObject originalBlackTexture;

	public Continue continuMenu;

	void Awake()
	{
		gameManager = FindObjectOfType<MiniGameManagerBase>();
	}
	// Update is called once per frame
	void Update ()
	{
		// This runs before the animation check, so the overlay keeps following blackTexAlpha
		// during the animation as well.
		cloneBlackTexture.textureAlpha = blackTexAlpha;
		if (!isAnimaFinish)
		{
			return;
		}

	    if (Input.GetButtonDown("Fire1") || Input.touchCount > 0)
	    {
			CreateContinueMenu();
			DestroyMySelf();
	    }
	}

	//入力を受け取らない状態にする
	public void DontAcseptInput()
	{
		gameManager.SetCanAcceptInput(false);
	}

	//入力を受け取る状態にする
	public void AcseptInput()
	{
		gameManager.SetCanAcceptInput(true);
	}

	private void CreateContinueMenu()
	{
		continuMenu.gameObject.SetActive(true);
		continuMenu.GetComponent<Continue>().SetBlackTexture(cloneBlackTexture);
	}

	private void DestroyMySelf()
	{
		Animator animator = GetComponent<Animator>();
		// Rewinding the Animator before deactivating means the animation starts from the beginning
		// the next time the logo is shown.
		animator.SetTime(0);
		gameObject.SetActive(false);
	}

	void FinishAnima()
	{
		isAnimaFinish = true;
	}

	void OnEnable()
	{
		// A new overlay is instantiated on every enable. Ownership passes to the Continue menu,
		// which destroys it when play resumes.
		cloneBlackTexture = ((GameObject)Object.Instantiate(originalBlackTexture)).GetComponent<BlackTexture>();
		cloneBlackTexture.textureAlpha = blackTexAlpha;
		isAnimaFinish = false;
	}
}
