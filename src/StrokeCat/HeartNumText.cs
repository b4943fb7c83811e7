/*
 * Writes the heart count from the scene's ResultData into this object's Text when it starts.
 */
using StrokeCat;
using UnityEngine;
using UnityEngine.UI;

namespace StrokeCat
{ 
    public class HeartNumText : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {
            ResultData result = FindObjectOfType<ResultData>();
            Text heartNumText = GetComponent<Text>();
            heartNumText.text = result.heartNum.ToString();
        }
    }
}
