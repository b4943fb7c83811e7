/*
 * Button handler that closes the linked TradeCanvas and plays a sound effect. Presses are ignored
 * while UseDonyatsubouChecker.isChecking is set.
 */
using UnityEngine;

/// <summary>
/// Trade cancel button.
/// </summary>
public class TradeCancelButton : MonoBehaviour
{
    public TradeCanvas tradeCanvas;
    public string seName;

    /// <summary>
    /// Pushs the button.
    /// </summary>
    public void PushButton ()
    {
        if(UseDonyatsubouChecker.isChecking){
            return;
        }

        tradeCanvas.CloseTradeScreen ();
        AudioManager.Instance.Play (seName, false);
    }
}
