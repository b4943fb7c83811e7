/*
 * Shows a stamp on the cat once more than necessaryTime minutes (120 by default) have passed since
 * its setup time. Tapping the cat removes the stamp, resets that time and adds one to the cat's
 * stamp count.
 */
using UnityEngine;
using System;

// ねこを表示したときのスタンプの表示クラス
public class NekoObjectStamp : MonoBehaviour {

	public GameObject getStampObj;

	public float necessaryTime = 120.0f;

	private GameObject getStamp;

	private bool isGetStamp;
	private int nekoID = -1;

	// Use this for initialization
	void Start () {
		nekoID = gameObject.GetComponent<NekoObject>().NekoID;
		DateTime setupTime = NekoDateManager.Instance.GetSetupTime( nekoID );
		// 最後に生成したものから 2時間以上たっていたら出現する
		if ( 0 < DateTime.Now.CompareTo(setupTime.AddMinutes(necessaryTime))) {
			getStamp = (GameObject)Instantiate( getStampObj, transform.position, Quaternion.identity);
			getStamp.transform.parent = transform;
			isGetStamp = true;
		}
	}


	/// <summary>
	/// Returns true only when a stamp was taken, and that makes NekoObject report GETSTAMP.
	/// </summary>
	public bool OnTapAction() {
		if ( isGetStamp ) {
			Destroy(getStamp);
			getStamp=null;
			NekoDateManager.Instance.SetSetupTime( nekoID, DateTime.Now );
			int num = NekoDateManager.Instance.GetStampNum( nekoID );
			NekoDateManager.Instance.SetStampNum( nekoID, num + 1 );
			isGetStamp = false;
			return true;
		}

		return false;
	}
}
