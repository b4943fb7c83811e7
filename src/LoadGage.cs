using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Wraps the fill amount of this object's Image as a progress gauge from 0 to 1, starting empty.
/// </summary>
public class LoadGage : MonoBehaviour {

    Image image;

    // Use this for initialization
    void Awake () {
        image = gameObject.GetComponent<Image>();
        // This sets the value through the property, so the Image must be fetched first.
        fillAmount = 0f;
    }
	
    public float fillAmount
    {
        get
        {
            return image.fillAmount;
        }
        set
        {
            image.fillAmount = value;
        }
    }

}
