/*
 * Opens the trade screen on its stamp-card category, but only once PlayerDateManager reports
 * TutorialFlag1 as set; otherwise the push is ignored.
 */
using UnityEngine;

public class DonyatuTradeStampButton : MonoBehaviour {

	public TradeCanvas trade;


    public void ButtonPush()
    {
        if(!PlayerDateManager.Instance.TutorialFlag1)
        {
            return;
        }
        
        trade.OpenTradeScreen(TradeData.TradeItemCategory.StampCard);
    }
}
