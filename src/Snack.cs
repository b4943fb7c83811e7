/*
 * Shares the room snack's state through Instance, which the last Snack to wake takes: whether a
 * snack is placed, and whether a cat is eating it.
 */
using UnityEngine;

/// <summary>
/// 部屋のおやつ
/// </summary>
public class Snack : MonoBehaviour
{
    public static Snack Instance;

    //おやつを食べに行くねこの位置
    public Vector3 eatNekoPosition = new Vector3(1.35f, -3.52f, 0);

    //おやつが置いてあるかどうか
    [SerializeField]
    private bool isSnackLocate = false;
    public bool IsSnackLocate
    {
        get { return isSnackLocate; }
    }

    //おやつを食べているねこがいるかどうか
    public bool IsEatNeko { get; set; }

    void Awake()
    {
        Instance = this;
        IsEatNeko = false;
    }
}
