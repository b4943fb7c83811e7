/*
 * Latching press flag: ButtonPush sets pushFlag, and the panel that polls it in Update sets it
 * back to false after acting.
 */
using UnityEngine;

public class MyButtoBase : MonoBehaviour
{
    public bool pushFlag { get; set; }
    public virtual void ButtonPush()
    {
        pushFlag = true;
    }
}
