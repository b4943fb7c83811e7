using UnityEngine;
using System;

public class NekoDate  {


	/// <summary> ID </summary>
	private int id { get; set; }
	/// <summary> ID </summary>
	public int ID {
		get { return this.id; }
		set { this.id = value; }
	}

	/// <summary> ねこの名称 </summary>
	private string nekoName { get; set; }
	/// <summary> ねこの名称 </summary>
	public string NekoName {
		get { return this.nekoName; }
		set { this.nekoName = value; }
	}

	/// <summary> アニメーターの名称 </summary>
	private string animatorName { get; set; }
	/// <summary> アニメーターの名称 </summary>
	public string AnimatorName {
		get { return this.animatorName; }
		set { this.animatorName = value; }
	}

	/// <summary> デフォルト状態のスプライト </summary>
	private string defaultSpriteName { get; set; }
	/// <summary> デフォルト状態のスプライト </summary>
	public string DefaultSpriteName {
		get { return this.defaultSpriteName; }
		set { this.defaultSpriteName = value; }
	}

	/// <summary> 選択状態のスプライト </summary>
	private string selectSpriteName { get; set; }
	/// <summary> 選択状態のスプライト </summary>
	public string SelectSpriteName{
		get { return this.selectSpriteName; }
		set { this.selectSpriteName = value; }
	}

	/// <summary> チェック状態のスプライト </summary>
	private string checkSpriteName { get; set; }
	/// <summary> チェック状態のスプライト </summary>
	public string CheckSpriteName {
		get { return this.checkSpriteName; }
		set { this.checkSpriteName = value; }
	}

	/// <summary> 写真状態のスプライト </summary>
	private string explainPhotoSpriteName { get; set; }
	/// <summary> 写真状態のスプライト </summary>
	public string ExplainPhotoSpriteName {
		get { return this.explainPhotoSpriteName; }
		set { this.explainPhotoSpriteName = value; }
	}

	/// <summary> テキスト状態のスプライト </summary>
	private string explainStrSpriteName { get; set; }
	/// <summary> テキスト状態のスプライト </summary>
	public string ExplainStrSpriteName {
		get { return this.explainStrSpriteName; }
		set { this.explainStrSpriteName = value; }
	}

	/// <summary> 登録フラグ </summary>
	private bool isReleaseFlag { get; set; }
	/// <summary> 登録フラグ </summary>
	public bool IsReleaseFlag {
		get { return this.isReleaseFlag; }
		set { this.isReleaseFlag = value; }
	}

	/// <summary> データフラグ </summary>
	private bool isUseFlag { get; set; }
	/// <summary> データフラグ </summary>
	public bool IsUseFlag {
		get { return this.isUseFlag; }
		set { this.isUseFlag = value; }
	}

	/// <summary> スタンプの所持数 </summary>
	private int getStampNum { get; set; }
	/// <summary> スタンプの獲得数 </summary>
	public int GetStampNum {
		get { return this.getStampNum; }
		set { this.getStampNum = value; }
	}

	/// <summary> フレンド数 </summary>
	private float friendPoint { get; set; }
	/// <summary> フレンド数 </summary>
	public float FriendPoint {
		get { return this.friendPoint; }
		set { this.friendPoint = value; }
	}

	/// <summary> ねこ設置時間 </summary>
	public DateTime SetUpTime { get; set; }

	/// <summary> フレンド時間 </summary>
	public DateTime FriendTime { get; set; }

	/// <summary> ねこのニックネーム </summary>
	public string MeoName { get; set; }

	/// <summary> ねこのクラス </summary>
	public NekoDateManager.NEKOCLASS Class { get; set; }

	/// <summary> おもてゃ獲得数 </summary>
	private int omotyaNum { get; set; }
	/// <summary> おもてゃ獲得数 </summary>
	public int OmotyaNum {
		get { return this.omotyaNum; }
		set { this.omotyaNum = value; }
	}

	/// <summary> アセットバンドル名 </summary>
	private string assetBundleName { get; set; }
	/// <summary> アセットバンドル名 </summary>
	public string AssetBundleName {
		get { return this.assetBundleName; }
		set { this.assetBundleName = value; }
	}

	/// <summary> アニメーションアセットバンドル名 </summary>
	private string animationBundleName { get; set; }
	/// <summary> アニメーションアセットバンドル名 </summary>
	public string AnimationAssetBundleName {
		get { return this.animationBundleName; }
		set { this.animationBundleName = value; }
	}

}
