/*
 * Sets up a decorative star with a random sprite from starSprite and a random uniform scale
 * between minScale and maxScale. Callers then set its velocity and appear time, or destroy it.
 */
using UnityEngine;

public class Star : MonoBehaviour {
	
	private SpriteRenderer spriteRenderer;
	private Rigidbody2D body;
	private float appearTime;
	private float time;

	public Sprite[] starSprite;
	public float minScale;
	public float maxScale;

	void Awake () 
	{
		spriteRenderer = GetComponent<SpriteRenderer>();
		body = GetComponent<Rigidbody2D>();

		int num = Random.Range(0, starSprite.Length);
		spriteRenderer.sprite = starSprite[num];

		float scale = Random.Range(minScale, maxScale);
		transform.localScale = new Vector3(scale,scale,1f);
	}
	
	public void SetVelocity(Vector2 velocity)
	{
		// Fetches the Rigidbody2D here as well if it has not been cached yet.
		if(body == null)
		{
			body = GetComponent<Rigidbody2D>();
		}

		body.velocity = velocity;
	}

	public void SetAppearTime(float time)
	{
		appearTime = time;
	}

	public void DestroyMyself()
	{
		Destroy(this.gameObject);
	}
}
