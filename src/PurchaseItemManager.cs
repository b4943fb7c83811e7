using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// ゲーム内通貨のアイテムを定義したアセット
/// </summary>
public class CurrenryAssets :IPurchasableCurrencyAssets
{
	/// <summary>
	/// アイテム名（登録する通貨の名前）
	/// </summary>
	private const string DONYATSU_NAME="donayatubou";
	
	/// <summary>
	/// ストアに登録したアイテムのGooglePlay用のID
	/// </summary>
	private const string DONATSU_ID_GOOGLE_PLAY="donyatsubou_id";
	
	/// <summary>
	/// ストアに登録したアイテムのAppleStore用のID
	/// </summary>
	private const string DONYATSU_ID_APPLE="com.cynonia.tamaitsu.donyatsubou_003";
	
	/// <summary>
	/// 購入できる通貨のパック一覧
	/// </summary>
    private static PurchasableCurrencyPack[] currencyPacks ={
		//									名前		数 価格 Googleストア用のID	Appleストア用のID
		new PurchasableCurrencyPack(      DONYATSU_NAME, 3, 120, DONATSU_ID_GOOGLE_PLAY, DONYATSU_ID_APPLE ),
	};
	
	/// <summary>
	/// アイテムのパック一覧
	/// </summary>
	public PurchasableCurrencyPack[] purchasableCurrencyPack {
		get {
			return currencyPacks;
		}
	}
}

/// <summary>
/// ストアのアイテムを定義したクラス
/// </summary>
public class PurchasableCurrencyPack
{
	/// <summary>
	/// 要素を指定してインスタンスの生成
	/// </summary>
	/// <param name='packName'>
	/// アイテム名（なんでも良いけどシステム上はここの名称で管理し、呼び出しも行う）
	/// </param>
	/// <param name='packCount'>
	/// 提供するアイテムの数（ガチャチケ10連なら10など）
	/// </param>
	/// <param name='packPrice'>
	/// 価格（これはそのまま価格に出力されるパラメータなのでストアとの整合性があっていなければ買えず）
	/// </param>
	/// <param name='productIdOnGooglePlay'>
	/// GooglePlayのストアに登録したアイテムのID
	/// </param>
	/// <param name='productIdOnAppleStore'>
	/// AppleStoreに登録したアイテムのID
	/// </param>
	public PurchasableCurrencyPack ( string packName, int packCount, float packPrice, string productIdOnGooglePlay, string productIdOnAppleStore ) {	
		this.name = packName;
		this.currencyCount = packCount;
		this.price = packPrice;
		this.productIdOnGooglePlay = productIdOnGooglePlay;
		this.productIdOnAppleStore = productIdOnAppleStore;
	}
	
	/// <summary>
	/// 商品名
	/// </summary>
	public string name {
		get;
		private set;
	}
	
	/// <summary>
	/// 購入した時の数
	/// </summary>
	public int currencyCount {
		get;
		private set;
	}
	
	/// <summary>
	/// 購入した時の値段
	/// </summary>
	public float price {
		get;
		private set;
	}
	
	/// <summary>
	/// GooglePlayに登録した商品名
	/// </summary>
	public string productIdOnGooglePlay {
		get;
		private set;
	}
	
	/// <summary>
	/// AppleStroeに登録した商品名
	/// </summary>
	public string productIdOnAppleStore {
		get;
		private set;
	}
}
