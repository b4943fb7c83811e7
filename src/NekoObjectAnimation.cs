/*
 * Chooses and plays a cat's pose animation and its tap reaction. On setup it loads the cat's
 * animator controller and sound name, then picks a pose: a pose saved less than five minutes ago
 * is replayed, and otherwise a snack pose or a weighted random pose is chosen and saved with the
 * current time. A tap plays a reaction animation, a speech balloon and the cat's sound, then
 * further taps are blocked for 1.5 seconds through Update.
 */
using UnityEngine;
using System;

// ねこの表示用アニメーションクラス
public class NekoObjectAnimation : MonoBehaviour {

	public enum NEKOANIMATION_MODE
	{
		NONE,
		DEFAULT,  // おもちゃをねこがかんでないモード
		GOODS,		// ねこがおもちゃをかんでいるモード
	}

	private Animator animator;

	private bool isAnimationPlay;

	private float animaTimer;

	private string[] animatonKey = { "State1","State2","State3","State4" };

	// 音源の名前（ねこによって異なる）
	private string audioSouceName = string.Empty;

	// スナックを食べた時に動かす座標(Default)
	public Vector2 snackpos = new Vector2(1.35f, -3.52f);


	/// <summary>
	/// Returns the chosen pose ID, or -1 when the mode is NONE or no pose matched. The controller
	/// is assigned before any trigger is set, so the triggers reach this cat's controller.
	/// </summary>
	public int SetNekoAnimation(string animatorFile, NEKOANIMATION_MODE mode, int nekoID, int goodsID = 0) {

		// 音源名の取得
		audioSouceName = NekoDateManager.Instance.MioName( nekoID );

		int poseID = -1;


		animator = GetComponent<Animator> ();
		// アニメータコントローラーの設定
		animator.runtimeAnimatorController = NekoDateManager.Instance.GetAnimator( nekoID );

		switch ( mode ) {
		case NEKOANIMATION_MODE.DEFAULT:
			poseID = SetDefaultAnimation(nekoID);
			break;
		case NEKOANIMATION_MODE.GOODS:
			animator.SetTrigger( "isGoodsAnimation" );
			poseID = SetGoodsAnimation(nekoID, goodsID);
			break;
		}
		return poseID;
	}

	// ねこがおもちゃを噛んでいないときのアニメーションを登録する
	private int SetDefaultAnimation( int nekoID ) {

		int poseID = -1;

		// Pose and time are stored under per-cat keys; for cat 3 these are "Neko3Pose" and
		// "Neko3Trigger". When no time has been saved, the default string is parsed instead.
		int pose = SaveManager.Instance.GetInt(string.Concat("Neko",nekoID,"Pose"), 0, false);
		string sleepDate = PlayerPrefs.GetString(string.Concat("Neko",nekoID,"Trigger"),"1/1/2015 00:00:00 AM");
		DateTime poseTime = DateTime.Parse( sleepDate );
		// A saved pose is replayed only while the current time is earlier than the saved time plus
		// five minutes. Saved pose 3 is shown as Default1 with ID 1, and pose 5 is replayed only
		// while the snack is not yet claimed. Every other case falls through to a fresh pick.
		if ( 0 > DateTime.Now.CompareTo(poseTime.AddMinutes(5.0f)) ) {
			if ( pose == 1 ) {
				animator.SetTrigger( "Default1" );
				poseID = 1;
				return poseID;
			}
			else if ( pose == 2 ) {
				animator.SetTrigger( "Default2" );
				poseID = 2;
				return poseID;
			}
			else if ( pose == 3 ) {
				animator.SetTrigger( "Default1" );
				poseID = 1;
				return poseID;
			}
			else if ( pose == 4 ) {
				animator.SetTrigger( "Sleep" );
				poseID = 4;
				return poseID;
			}
			else if ( pose == 5 && Snack.Instance.IsEatNeko == false ) {
				Snack.Instance.IsEatNeko = true;
				animator.SetTrigger( "Snack" );
				poseID = 5;
				gameObject.transform.localPosition = Snack.Instance.eatNekoPosition;
				return poseID;
			}
		}

		UnityEngine.Random.seed = Environment.TickCount + nekoID;
		int trigger = UnityEngine.Random.Range (0, 100);

		int[] odds;
		if ( Snack.Instance.IsSnackLocate ) {
			// These are cumulative thresholds for a roll from 0 to 99. With a snack placed, 0–69
			// gives Default1 and 70–99 gives Default2, so Sleep is never reached. Without a snack,
			// 0–19 gives Default1, 20–29 gives Default2 and 30–99 gives Sleep.
			odds = new int[]{ 70, 100, 110 };
		}
		else {
			odds = new int[]{ 20, 30, 100 };
		}

		// Until tutorial flag 1 is set the roll is forced to 0, which gives Default1, although the
		// snack check below can still take over.
		if ( PlayerDateManager.Instance.TutorialFlag1 == false ) {
			trigger = 0;
		}

		// If a snack is placed and not yet claimed, a 1-in-10 roll makes this cat claim it. The
		// cat moves to the eating position, and pose 5 is saved right away.
		if ( Snack.Instance.IsSnackLocate == true && Snack.Instance.IsEatNeko == false ) {
			UnityEngine.Random.seed = Environment.TickCount + nekoID;
			int random = UnityEngine.Random.Range (0, 10);
			if ( random == 0 ) {
				Snack.Instance.IsEatNeko = true;
				animator.SetTrigger ("Snack");
				poseID = 5;
				gameObject.transform.localPosition = Snack.Instance.eatNekoPosition;
				PlayerPrefs.SetString(string.Concat("Neko",nekoID,"Trigger"), DateTime.Now.ToString());
				SaveManager.Instance.SetInt(string.Concat("Neko",nekoID,"Pose"), poseID, false);
				return poseID;
			}
		}

		if ( trigger < odds[0])
		{
			animator.SetTrigger ("Default1");
			poseID = 1;
		}
		else if ( trigger < odds[1] )
		{
			animator.SetTrigger ("Default2");
			poseID = 2;
		}
		else if ( trigger < odds[2] )
		{
			animator.SetTrigger ("Sleep");
			poseID = 4;
		}

		// Saving the pose with the current time starts a new five-minute window in which this pose
		// will be replayed.
		PlayerPrefs.SetString(string.Concat("Neko",nekoID,"Trigger"), DateTime.Now.ToString());
		SaveManager.Instance.SetInt(string.Concat("Neko",nekoID,"Pose"), poseID ,false);

		return poseID;

	}

	// ねこがおもちゃを噛んだ時のアニメーションを登録する
	private int SetGoodsAnimation( int nekoID,  int goodsID ) {

		int poseID = -1;


		// The toy trigger name is built from the toy ID, so toy 2 gives "Goods2"; it is set before
		// the pose trigger.
		int toyID = GoodsDateManager.Instance.GetToyID(goodsID);
		// 前回がどう噛んでいるかの情報を代入する
		animator.SetTrigger( "Goods" + toyID );
		int pose = SaveManager.Instance.GetInt(string.Concat("Neko",nekoID,"Pose"), 0, false);
		string sleepDate = PlayerPrefs.GetString(string.Concat("Neko",nekoID,"Trigger"),"1/1/2015 00:00:00 AM");
		DateTime poseTime = DateTime.Parse( sleepDate );
		if ( 0 > DateTime.Now.CompareTo(poseTime.AddMinutes(5.0f)) ) {
			if ( pose == 1 ) {
				animator.SetTrigger( "Pose1" );
				poseID = 1;
				return poseID;
			}
			else if ( pose == 2 ) {
				animator.SetTrigger( "Pose2" );
				poseID = 2;
				return poseID;
			}
			else if ( pose == 3 ) {
				animator.SetTrigger( "Pose3" );
				poseID = 3;
				return poseID;
			}
			else if ( pose == 4 ) {
				animator.SetTrigger( "GoodsSleep" );
				poseID = 4;
				return poseID;
			}
			else if ( pose == 5 && Snack.Instance.IsEatNeko == false ) {
				Snack.Instance.IsEatNeko = true;
				animator.SetTrigger( "GoodsSnack" );
				poseID = 5;
				gameObject.transform.localPosition = Snack.Instance.eatNekoPosition;
				return poseID;
			}

		}

		// スナックが置かれていたらここを通る
		if ( Snack.Instance.IsSnackLocate == true && Snack.Instance.IsEatNeko == false ) {
			UnityEngine.Random.seed = Environment.TickCount + nekoID;
			int random = UnityEngine.Random.Range (0, 10);
			if ( random == 0 ) {
				Snack.Instance.IsEatNeko = true;
				animator.SetTrigger ("GoodsSnack");
				poseID = 5;
				gameObject.transform.localPosition = Snack.Instance.eatNekoPosition;
				PlayerPrefs.SetString(string.Concat("Neko",nekoID,"Trigger"), DateTime.Now.ToString());
				SaveManager.Instance.SetInt(string.Concat("Neko",nekoID,"Pose"), poseID, false);
				return poseID;
			}
		}

		UnityEngine.Random.seed = Environment.TickCount + nekoID;
		int trigger = UnityEngine.Random.Range (0, 100);


		int[] odds;
		if ( Snack.Instance.IsSnackLocate == false ) {
			// Without a snack, 0–14 gives Pose1, 15–19 gives Pose2, Pose3 is never reached because
			// 20 is not below 20, and 20–99 gives GoodsSleep. With a snack, 0–79 gives Pose1,
			// 80–97 gives Pose2, 98–99 gives Pose3, and GoodsSleep is never reached.
			odds = new int[]{ 15, 20, 20, 100 };
		}
		else {
			odds = new int[]{ 80, 98, 100, 110 };
		}

		if ( PlayerDateManager.Instance.TutorialFlag1 == false ) {
			trigger = 0;
		}

		if ( trigger < odds[0] )
		{
			animator.SetTrigger( "Pose1" );
			poseID = 1;
		}
		else if ( trigger < odds[1] )
		{
			animator.SetTrigger( "Pose2" );
			poseID = 2;
		}
		else if ( trigger < odds[2] )
		{
			animator.SetTrigger( "Pose3" );
			poseID = 3;
		}
		else if ( trigger < odds[3] )
		{
			animator.SetTrigger( "GoodsSleep" );
			poseID = 4;
		}

		PlayerPrefs.SetString(string.Concat("Neko",nekoID,"Trigger"), DateTime.Now.ToString());
		SaveManager.Instance.SetInt(string.Concat("Neko",nekoID,"Pose"), poseID,false);

		return poseID;

	}

	/* タッチした時に、タッチしたねこを動かす */
	public void OnTapAction() {
		
		// Taps are ignored while the 1.5-second window of the previous reaction is still running.
		if ( isAnimationPlay == false ) {

			UnityEngine.Random.seed = Environment.TickCount;
			int random = UnityEngine.Random.Range(0, 10);
			// A roll of 0–7 (80%) plays State1 with a balloon chosen from Hukidashi1 to
			// Hukidashi5; a roll of 8–9 plays State2 with Hukidashi7.
			if (random < 8) {
				animator.SetTrigger ("State1");
			}
			else if (random >= 8) {
				animator.SetTrigger ("State2");
			}
			if (random < 8) {
				UnityEngine.Random.seed = Environment.TickCount;
				random = UnityEngine.Random.Range(1, 6);

				GameObject obj = (GameObject)Instantiate(AssetManager.instance.GetAssetFromBundle("hukidashi", string.Concat("Hukidashi",random)) ) ;
				obj.name = "Hukidashi";
				obj.transform.SetParent( gameObject.transform, false );
			}
			else if (random >= 8) {
				UnityEngine.Random.seed = Environment.TickCount;
				int random1 = UnityEngine.Random.Range(0, 2);
				if (random1 == 0){
					GameObject obj = (GameObject)Instantiate(AssetManager.instance.GetAssetFromBundle("hukidashi", "Hukidashi7") ) ;
					obj.name = "Hukidashi";
					obj.transform.SetParent( gameObject.transform, false );
				}else {
					GameObject obj = (GameObject)Instantiate(AssetManager.instance.GetAssetFromBundle("hukidashi", "Hukidashi7") ) ;
					obj.name = "Hukidashi";
					obj.transform.SetParent( gameObject.transform, false );
				}
			}

			AudioManager.Instance.Play( audioSouceName, false );
			isAnimationPlay = true;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		if ( isAnimationPlay == true) 
		{
			// Counts up to 1.5 seconds after a tap, then clears the lock so OnTapAction works
			// again.
			if ( animaTimer < 1.5f ) {
				animaTimer += Time.deltaTime;
			}
			else {
				isAnimationPlay = false;
				animaTimer = 0;
			}
		}


	}
}
