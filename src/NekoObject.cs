/*
 * Holds one cat's ID, name, toy and pose, and picks the cat's startup animation depending on
 * whether a toy is set. A tap is passed on to the cat's animation, friendliness and stamp
 * components, and GETSTAMP is returned only when the stamp component took a stamp.
 */
using UnityEngine;


// ねこの表示クラス
public class NekoObject : MonoBehaviour {

	/* ねこ固有のID */
	private int nekoID { get; set; }
	public int NekoID {
		get { return this.nekoID; }
		protected set { this.nekoID = value; }
	}

	/* ねこが噛んでいるおもちゃ番号 */
	private int goodsID { get; set; }
	public int GoodsID {
		get { return this.goodsID; }
		protected set { this.goodsID = value; }
	}

	/* ねこ固有ポーズID */
	private int poseID { get; set; } 
	public int PoseID {
		get { return this.poseID; }
		protected set { this.poseID = value; }
	}

	/* ねこの名前 */
	private string nekoName { get; set; } 
	public string NekoName {
		get { return this.nekoName; }
		protected set { this.nekoName = value; }
	}
	public NekoObjectAnimation anima;

	private bool isUsing;

	private SpriteRenderer spriteRender;


	private bool isGoodsAnima;	// Goods用のアニメーションを行う

	void Awake()
	{
		spriteRender = GetComponent<SpriteRenderer>();
	}

	void Start()
	{
		// Start depends on SetNekoDate and SetItemDate having run already, which NekoObjectMaker
		// does in its Awake. GoodsID -1 selects the plain animation and any other value the toy
		// animation, and the returned pose is kept for the shot view.
		if ( GoodsID == -1 ) {
			PoseID = anima.SetNekoAnimation(string.Empty, NekoObjectAnimation.NEKOANIMATION_MODE.DEFAULT, nekoID);
		}
		else {
			PoseID = anima.SetNekoAnimation(string.Empty, NekoObjectAnimation.NEKOANIMATION_MODE.GOODS,  nekoID, GoodsID );
		}

	}


	public void SetNekoDate(int ID) {
		NekoID = ID;
		// This resets any toy, so SetItemDate must be called after this method.
		GoodsID = -1;
		NekoName = NekoDateManager.Instance.GetNekoName( NekoID );
		isUsing = true;
		spriteRender = GetComponent<SpriteRenderer>();
		spriteRender.sprite = NekoDateManager.Instance.GetDefaultSprite( ID );
	}

	public void SetItemDate(int ID) {
		GoodsID = ID;
		isGoodsAnima = true;
	}

	public MainSceneMain.NEKO_ACTION OnTapAction() {
		anima.OnTapAction();

		// 好感度ポイントの処理
		gameObject.GetComponent<NekoObjectFriendlyPoint>().OnTapAction();

		if ( gameObject.GetComponent<NekoObjectStamp>().OnTapAction() ) {
			return MainSceneMain.NEKO_ACTION.GETSTAMP;
		}

		return MainSceneMain.NEKO_ACTION.DEFAULT;
	}


}
