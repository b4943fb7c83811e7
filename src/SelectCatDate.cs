using UnityEngine;


// シーン間のデータ受け渡しクラス
public class SelectCatDate : MonoBehaviour {

    public static SelectCatDate Instance;

    public int nekoID = -1;
    private bool isDataPsssing = false;


    void Awake()
    {
        if (Instance != null)
        {
            Destroy(this.gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(this.gameObject);

        isDataPsssing = false;
    }

    public void CatchData(int ID)
    {
        nekoID = ID;
        isDataPsssing = false;
    }

    public int  DataPassing()
    {
        isDataPsssing = true;
        return nekoID;
    }

    public  void Update()
    {
        if(isDataPsssing)
        {
            Destroy(this.gameObject);
            Instance = null;
            return;
        }
        
        
    }



}
