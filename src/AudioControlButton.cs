/*
 * Each frame, shows sprite 1 on the button while background-music volume is exactly zero, and
 * sprite 0 otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioControlButton : MonoBehaviour
{
    [SerializeField]
    private Sprite[] sprite;
    public Image buttonImage;

    private void Update()
    {
        if(AudioManager.Instance.BGMVolume == 0.0f)
        {
            buttonImage.sprite = sprite[1];
        }
        else
        {
            buttonImage.sprite = sprite[0];
        }
    }
}
