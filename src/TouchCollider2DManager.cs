/*
 * Keeps one TouchCollider2D that survives scene loads; a later copy destroys its own object when
 * it wakes.
 */
using UnityEngine;

/// <summary>
/// タッチしたオブジェクトを調べる（TouchCollider2D）
/// シーン移行でも破棄されないシングルトン
/// </summary>
public class TouchCollider2DManager : TouchCollider2D
{
    public static TouchCollider2DManager Instance;

    void Awake()
    {
        if (Instance != null)
        {
            Destroy(this.gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(this.gameObject);
    }
}
