/*
 * Parent of the data managers, kept as a singleton across scenes; destroying it takes every child
 * manager with it.
 */
using UnityEngine;

/// <summary>
/// セーブデータの管理クラス（子に各データマネージャーを持つ）
/// シーン移行でも破棄されないシングルトン
/// </summary>
public class DateManagers : MonoBehaviour
{
    public static DateManagers Instance;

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

    //データマネージャーを全て破棄する（次のInitで作り直す）
    public void OnDestoryDateManager()
    {
        // The child managers go with the parent.
        Destroy(this.gameObject);
    }
}
