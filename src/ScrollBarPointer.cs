/*
 * Keeps a slider and a scrolled content rect in step both ways. Slider values from 0 to 1 map to
 * content heights from 0 up to the content height minus the viewport height.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollBarPointer : MonoBehaviour {

    public RectTransform scrollRectRectTransform;
	public RectTransform scrollObjectRectTransform;

	private float scrollHeight;
	private Slider slider;

    private float beforeScrollObjY;
    private float beforeSliderValue;

	// Use this for initialization
	void Start () {
		slider = gameObject.GetComponent<Slider>();
		// The viewport height is read only once, so later changes to the viewport size are not
		// picked up.
		scrollHeight = scrollRectRectTransform.sizeDelta.y;
	}
	
	// Update is called once per frame
	void Update () {
		PointerControl();
	}

    // スクロールするとグラフィックがスクロールする
    // グラフィックをスクロールさせるとスライダーもスクロールする
    void PointerControl() {
        // A slider change takes priority within a frame. Example: content 1000, viewport 400,
        // slider 0.5 gives y = 600 × 0.5 = 300.
        if(beforeSliderValue != slider.value) {
			Vector2 pos = scrollObjectRectTransform.anchoredPosition;
			Vector2 newPos = new Vector2(pos.x,
                                         (scrollObjectRectTransform.sizeDelta.y - scrollHeight) * slider.value); 
			scrollObjectRectTransform.anchoredPosition = newPos;
			beforeSliderValue = slider.value;
			// Both stored values are refreshed after either kind of update, so the next frame does
			// not copy the change back the other way.
			beforeScrollObjY = scrollObjectRectTransform.anchoredPosition.y;
		} else if(beforeScrollObjY != scrollObjectRectTransform.anchoredPosition.y) {
            float pos = scrollObjectRectTransform.anchoredPosition.y;
            // The reverse mapping: y = 150 with the same sizes gives a slider value of 150 / 600 =
            // 0.25.
            float newPos = pos / (scrollObjectRectTransform.sizeDelta.y - scrollHeight);
			slider.value = newPos;
			beforeSliderValue = slider.value;
			beforeScrollObjY = scrollObjectRectTransform.anchoredPosition.y;
		}
    }
}
