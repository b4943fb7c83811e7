/*
 * Carries a chosen ID across a scene load: CatchData stores it, DontDestroyOnLoad keeps the object
 * alive, and DataPassing returns it and schedules this object's removal.
 */
using UnityEngine;


// シーン間のデータ受け渡しクラス
public class SelectCatDate : MonoBehaviour {

    public static SelectCatDate Instance;

    public int nekoID = -1;
    private bool isDataPassing = false;


    void Awake()
    {
        if (Instance != null)
        {
            Destroy(this.gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(this.gameObject);

        isDataPassing = false;
    }

    public void CatchData(int ID)
    {
        nekoID = ID;
        isDataPassing = false;
    }

    /// <summary>
    /// Returns nekoID, or -1 if nothing was caught, and sets the flag so the next Update destroys
    /// this object and clears Instance.
    /// </summary>
    public int  DataPassing()
    {
        isDataPassing = true;
        return nekoID;
    }

    public  void Update()
    {
        if(isDataPassing)
        {
            Destroy(this.gameObject);
            Instance = null;
            return;
        }
        
        
    }



}
