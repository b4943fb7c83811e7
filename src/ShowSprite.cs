/*
 * Shows a given sprite on this object's SpriteRenderer and forces its scale to the inspector value
 * every frame.
 */
using UnityEngine;

public class ShowSprite : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;
    public Vector2 scale;

    void Awake()
    {
        if (spriteRenderer == null)
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
        }
    }

    void Update()
    {
        transform.localScale = scale;
        
    }

    public void SetSprite(Sprite sprite)
    {
        // SetSprite can be called before Awake, so the renderer is looked up here as well.
        if (spriteRenderer == null)
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
        }

        spriteRenderer.sprite = sprite;
    }
}
