/*
 * Cat debug panel: it starts hidden, DebugMain shows it through Open, and it closes when its
 * MyButtoBase sets pushFlag, which Update polls and clears.
 */
using UnityEngine;

public class DebugNekoDate : MonoBehaviour
{
    public DebugMain main;
    public MyButtoBase button;

    // Use this for initialization
    private void Awake()
    {
        // Hiding in Awake keeps the panel inactive until Open, and Update does not run while it is
        // hidden.
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if( button.pushFlag )
        {
            button.pushFlag = false;
            Close();
        }
    }

    public void Open()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Flushes pending PlayerPrefs writes, then returns DebugMain to DEFAULT before hiding itself.
    /// </summary>
    public void Close()
    {
        //リリース状態を保存
        PlayerPrefs.Save();

        main.ChengeMode(DebugMain.DEBUG_MODE.DEFAULT);
        gameObject.SetActive(false);
    }
}
