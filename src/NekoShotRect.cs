using UnityEngine;

/// <summary>
/// 撮影枠
/// </summary>
public class NekoShotRect : MonoBehaviour
{
    public GameObject nekoShot;
}
