/*
 * Formats ResultData.time once at start as minutes and zero-padded seconds in this Text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Puzzle
{
    public class ResultTime : MonoBehaviour
    {
        void Start()
        {
            ResultData result = FindObjectOfType<ResultData>();
            Text textTime = GetComponent<Text>();
            // The cast applies before the division and drops fractions: 125.7 seconds gives 2
            // minutes and 5 seconds, shown as "2 : 05".
            int minutes = (int)result.time / 60;
            int second = (int)result.time % 60;
            string showTimeText = minutes + " : ";

            if (second < 10)
            {
                showTimeText += "0" + second;
            }
            else
            {
                showTimeText += second;
            }

            textTime.text = showTimeText;
        }

        void Update()
        {
        }
    }
}
