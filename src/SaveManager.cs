/*
 * Wraps PlayerPrefs in one object that outlives scene loads: the first copy to wake becomes
 * Instance and later copies destroy themselves. Getters return the given default for a missing
 * key, and only SetInt with isSave true or a call to Save flushes to disk.
 */
using UnityEngine;

/// <summary>
/// セーブデータの読み書き（PlayerPrefs）
/// シーン移行でも破棄されないシングルトン
/// </summary>
public class SaveManager : MonoBehaviour
{
    public static SaveManager Instance;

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

    public int GetInt(string key, int defaultValue, bool isSave)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    //isSaveがtrueならすぐに書き込む
    public void SetInt(string key, int value, bool isSave)
    {
        PlayerPrefs.SetInt(key, value);
        if (isSave)
        {
            Save();
        }
    }

    public string GetString(string key, string defaultValue)
    {
        return PlayerPrefs.GetString(key, defaultValue);
    }

    public void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    public void Save()
    {
        PlayerPrefs.Save();
    }
}
