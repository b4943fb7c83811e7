/*
 * Models one card that is either face down or face up and may be taken, swapping between a front
 * and a back sprite and driving its Animator through an integer "state" parameter.
 * StartOpenAnimation and StartReverseAnimation only start animations, and the face flag changes
 * only when Open or Reverse runs, which StateMain.CheckPair relies on before comparing two cards.
 * Get marks the card taken and spawns a ring of stars through the game manager, and two seconds
 * later Update hides the object.
 */
using UnityEngine;

namespace Concentration {
public class Card : MonoBehaviour
{
	/// <summary>
	/// Values written to the Animator's "state" integer: idle, opening and reversing.
	/// </summary>
	private const int animaIdle = 0;
	private const int animaOpen = 1;
	private const int animaReverse = 2;

	private bool isReverse = true;
	private Transform cacheTrans;
	private ConcentrationGameManager gameManager;
	private SpriteRenderer render;

	private Animator animator;

	private bool isGot = false;
	private float time = 0.0f;

	private Sprite frontSprite;
	private Sprite backSprite;

	private int openCount = 0;

	public int starNum;

	public AudioClip seWhenOpen;
	//===============================
	// MonoBehaviier
	//===============================
	void Awake()
	{
		this.cacheTrans = transform;
		this.render = this.gameObject.GetComponent<SpriteRenderer>();
		this.gameManager = FindObjectOfType<ConcentrationGameManager>();

		this.animator = GetComponent<Animator>();
		this.render.sprite = backSprite;
	}

	void Update()
	{
		if (isGot)
		{
			time += Time.deltaTime;

			if(time >= 2.0f)
			{
				gameObject.SetActive(false);
			}
		}
	}

	//===============================
	// Method
	//===============================

	public bool IsReverse()
	{
		return isReverse;
	}

	public void StartOpenAnimation()
	{
		AudioManager.GetInstance().Play(seWhenOpen);

		ChangeAnima(animaOpen);
		animator.SetTime(0);
	}

	public void StartReverseAnimation()
	{
		ChangeAnima(animaReverse);
		animator.SetTime(0);
	}

	public void Open()
	{
		ChangeAnima(animaIdle);
		animator.SetTime(0);

		isReverse = false;
		ChangeToFrontSprite();
	}

	public void Reverse()
	{
		ChangeAnima(animaIdle);
		animator.SetTime(0);

		isReverse = true;
		ChangeToBackSprite();
	}

	public void SetFrontSprite(Sprite sprite)
	{
		this.frontSprite = sprite;
	}

	public void SetBackSprite(Sprite sprite)
	{
		this.backSprite = sprite;
		// The renderer is updated at once, so a card already in play shows the new back
		// immediately.
		render.sprite = backSprite;
	}

	public void Get()
	{
		if (isGot)
			return;

		isGot = true;
		CreateEffect();

		Debug.Log("カードが取得されました");
	}

	public void Init()
	{
		isReverse = true;
		isGot = false;
		render.sprite = backSprite;
		time = 0.0f;
		animator.SetInteger("state", animaIdle);
	}

	public bool IsGot()
	{
		return isGot;
	}

	public Vector2 GetSize() 
	{
		var size = render.sprite.rect;
		return new Vector2(size.width, render.sprite.rect.height);
	}

	private void CreateEffect()
	{
		// Spreads starNum stars evenly around a circle at speed 6 (3 scaled by 2). With starNum 4
		// the velocities are (6,0), (0,6), (-6,0) and (0,-6); with starNum 0 the loop does not
		// run.
		float thetaInterval = Mathf.PI * 2 / starNum;
		for(int i = 0; i < starNum; i++)
		{
			float theta = thetaInterval * i;
			Vector2 velocity = new Vector2(Mathf.Cos(theta) * 3, Mathf.Sin(theta) * 3);
			velocity *= 2.0f;

			gameManager.CreateStar(transform.position, Quaternion.identity, velocity);
		}
	}

	private void ChangeAnima(int anim)
	{
		animator.SetInteger("state", anim);
	}

	public void ChangeToBackSprite()
	{
		render.sprite = backSprite;
	}

	public void ChangeToFrontSprite()
	{
		render.sprite = frontSprite;
	}

	/// <summary>
	/// A card can be opened only while it is face down and not taken; CanReverse is the mirror rule
	/// for face-up cards.
	/// </summary>
	public bool CanOpen()
	{
		if (!isReverse)
		{
			return false;
		}

		if (isGot)
		{
			return false;
		}

		return true;
	}

		public bool CanReverse()
		{
			if (isReverse)
			{
				return false;
			}

			if (isGot)
			{
				return false;
			}

			return true;
		}
	}
}
