/*
 * Adds one friendliness point for each full necessaryTime minutes since the cat's stored friend
 * time. It catches up on start and then checks every frame, and it stops once the total reaches
 * 1000.
 */
using UnityEngine;
using System;

// ねこの画面上の好感度ポイントの変動（加算）の処理
public class NekoObjectFriendlyPoint : MonoBehaviour {


	public GameObject fuulPointObj;

	public float necessaryTime = 100.0f;


	private GameObject fullPoint;
	private bool isPointMax;
	private float friendlyPoint;

	private float timer;
	private int nekoID = -1;

	// Use this for initialization
	void Start ()
	{
		nekoID = gameObject.GetComponent<NekoObject>().NekoID;
		friendlyPoint = NekoDateManager.Instance.GetFriendlyPoint( nekoID );
		DateTime friendTime = NekoDateManager.Instance.GetFriendTime( nekoID );
		// The stored time moves forward in whole steps, so any leftover time carries over. With
		// 100 minutes per point and 250 minutes elapsed, two points are added and the stored time
		// moves forward 200 minutes.
		while ( 0 < DateTime.Now.CompareTo( friendTime.AddMinutes(necessaryTime) ) ) {
			friendlyPoint++;
			friendTime = friendTime.AddMinutes(necessaryTime);
			NekoDateManager.Instance.SetFriendTime(nekoID, friendTime);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if ( isPointMax == true ) {
			return;
		}
		DateTime friendTime = NekoDateManager.Instance.GetFriendTime( nekoID );
		while ( 0 < DateTime.Now.CompareTo( friendTime.AddMinutes(necessaryTime) ) ) {
			friendlyPoint++;
			friendTime = friendTime.AddMinutes(necessaryTime);
			NekoDateManager.Instance.SetFriendTime(nekoID, friendTime);
		}

		if ( friendlyPoint >= 1000.0f ) {
			friendlyPoint = 1000.0f;
			isPointMax = true;
			NekoDateManager.Instance.SetFriendlyPoint( nekoID, friendlyPoint );
		}

		NekoDateManager.Instance.SetFriendlyPoint( nekoID, friendlyPoint );
	}



	public bool OnTapAction() {
		return false;
	}

}
