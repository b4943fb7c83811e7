/*
 * Button handler that tells the result screen not to replay its animation, plays a sound effect
 * and fades to sceneName. Presses during a fade are ignored.
 */
using UnityEngine;

/// <summary>
/// Back scene button.
/// </summary>
public class BackSceneButton : MonoBehaviour
{
    public string sceneName;
    public AudioClip se;

    public void BackScene ()
    {
        if(FadeManager.Instance.IsFadeing){
            return;
        }

        ResultSceneController.SetDoPlayAnima (false);

        AudioManager.GetInstance ().Play (se, false);
        FadeManager.Instance.LoadLevel (sceneName, 0.6f);
    }
}
