/*
 * Shows the daily video-ad limit and how many views remain, read from AdvertisementManager every
 * frame. The remaining count is the maximum minus the count played, e.g. a maximum of 5 with 2
 * played shows "5" and "3".
 */
using UnityEngine;

using UnityEngine.UI;

public class RemainigShowMovieText : MonoBehaviour
{
	Text maxNumOfShowMovie;
	Text remainingShowMovie;
	
	// Use this for initialization
	void Start ()
	{
		maxNumOfShowMovie = transform.FindChild("MaxNumOfSeeMovie").GetComponent<Text>();
		remainingShowMovie = transform.FindChild("RemainingSeeMovie").GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		int remaining = AdvertisementManager.GetInstance().maxCountOfPlayMovie - AdvertisementManager.GetInstance().countOfPlayMovie;
		maxNumOfShowMovie.text = AdvertisementManager.GetInstance().maxCountOfPlayMovie.ToString();
		remainingShowMovie.text = remaining.ToString();
	}
}
