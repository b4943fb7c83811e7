/*
 * Button handler that starts a trade for the named item and plays the named sound effect. Presses
 * are ignored while UseDonyatsubouChecker.isChecking is set.
 */
using UnityEngine;

/// <summary>
/// Trade button.
/// </summary>
public class TradeButton : MonoBehaviour
{
    public string seName;

    /// <summary>
    /// Pushs the button.
    /// </summary>
    /// <param name="tradeItemName">Trade item name.</param>
    public void PushButton (string tradeItemName)
    {
        if(UseDonyatsubouChecker.isChecking){
            return;
        }

        DonyatsubouTrader.Instance.TradeItem (tradeItemName);
        AudioManager.Instance.Play (seName, false);
    }
}
