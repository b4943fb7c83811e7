/*
 * Base type for per-level data objects. DestroyAllLevelData finds every active object holding a
 * subclass and destroys the whole GameObject it sits on.
 */
using UnityEngine;

// 各レベルのDataを持つクラスはこのクラスを継承する
public class LevelDataBase : MonoBehaviour
{

    /// <summary>
    /// レベルデータを削除する
    /// </summary>
    public static void DestroyAllLevelData()
    {
        LevelDataBase[] levelDataList = GameObject.FindObjectsOfType<LevelDataBase>();
        foreach(LevelDataBase levelData in levelDataList){
            GameObject.Destroy(levelData.gameObject);
        }
    }
}
