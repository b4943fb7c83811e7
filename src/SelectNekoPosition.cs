/*
 * A cat placement slot. When tapped outside a fade, it stores the cat ID from SelectCatDate at
 * this slot's ID and marks that cat as in use. It then stamps the setup and friend times with the
 * current local time, plays sound 005 and loads the main scene.
 */
using UnityEngine;

public class SelectNekoPosition : MonoBehaviour {

    public int ID = -1;

    //猫をセットする
    public void SetCatPos()
    {
        //フェードしていたら抜ける
        if(FadeManager.Instance.IsFadeing == true) { return; }

        int nekoID = SelectCatDate.Instance.DataPassing();
        PlaceDateManager.Instance.SetPlaceDateNekoID(ID, nekoID);
        //設置フラグオン
        NekoDateManager.Instance.SetIsUsing(nekoID, true);
        //時間を更新
        NekoDateManager.Instance.SetSetupTime(nekoID, System.DateTime.Now);
        NekoDateManager.Instance.SetFriendTime(nekoID, System.DateTime.Now);
        AudioManager.Instance.Play("005");
        GameManager.Instance.LoadLevel("main", "Main", 0.3f);
    }

}
