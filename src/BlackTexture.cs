/*
 * Shows a black sprite whose opacity follows textureAlpha every frame. Awake builds a textureWidth
 * x textureHeight texture, wraps it in a sprite with a centre pivot and starts the material colour
 * fully transparent. Update then copies textureAlpha into the colour's alpha.
 */
using UnityEngine;

// 黒色のテクスチャを作成するクラス
public class BlackTexture : MonoBehaviour
{
    SpriteRenderer spriteRenderer;

    public float textureAlpha;  // 黒色の濃さ
    public int textureWidth;
    public int textureHeight;
    Color color;

    // Use this for initialization
    void Awake ()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();

        // 黒色のテクスチャを作成する
        Texture2D texture = new Texture2D(textureWidth, textureHeight, TextureFormat.RGB24, false);
        spriteRenderer.sprite = Sprite.Create(texture,
                                              new Rect(0, 0, textureWidth, textureHeight),
                                              new Vector2(0.5f, 0.5f));

        // 黒色
        color = new Color(0, 0, 0, 0);
        spriteRenderer.material.SetColor("_Color", color);
    }

    void Update ()
    {
        // 黒色の濃さを反映する
        color.a = textureAlpha;
        spriteRenderer.material.SetColor("_Color", color);
    }

    /// <summary>
    /// Places the overlay above or below other sprites. It must be called after Awake, because
    /// spriteRenderer is set there.
    /// </summary>
    public void SetSortingLayerAndOrder(string name, int order)
    {
        spriteRenderer.sortingLayerName = name;
        spriteRenderer.sortingOrder = order;
    }
}
