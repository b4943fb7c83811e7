/*
 * Stamp-check window: Open shows as many stamp objects as StampDateManager reports stamps, hides
 * the rest and shows the canvas, and Update hides the canvas when TouchCollider2DManager reports a
 * touched object for "CheckWindow".
 */
using UnityEngine;

public class StampCheck : MonoBehaviour {

	public GameObject canvasObj;
	public GameObject[] stampObjs;



	void Awake () {
		
		for(int j = 0 ; j < stampObjs.Length ; j++)
		{
			stampObjs[j].SetActive(false);
		}

	}
	
	void Start () {

		canvasObj.SetActive(false);
	}

	public  void Open()
	{

        // With 3 stamps and 10 objects, objects 0 to 2 are shown and 3 to 9 hidden, so reopening
        // after the count changes resets stamps left over from before.
        for (int j = 0 ; j < StampDateManager.Instance.GetStampNum() ; j++)
		{
			stampObjs[j].SetActive(true);
		}
		for(int i = StampDateManager.Instance.GetStampNum() ; i < stampObjs.Length ; i++)
		{
			stampObjs[i].SetActive(false);
		}

		canvasObj.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		GameObject hitGameObj = TouchCollider2DManager.Instance.GetTouchGameObject("CheckWindow");
		if(hitGameObj)
		{
			canvasObj.SetActive(false);
		}	
	}
}
