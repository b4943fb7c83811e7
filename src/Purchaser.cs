using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// 課金周りを管理するクラス
/// </summary>
public class Purchaser : IStoreListener
{
    private IStoreController storeController;
    private IExtensionProvider extensionProvider;
    private IPurchasableCurrencyAssets currencyAssets;

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name='currencyAssets'>
    /// 商品管理アセット
    /// </param>
    public Purchaser(IPurchasableCurrencyAssets currencyAssets)
    {
        this.currencyAssets = currencyAssets;
        this.isPurchaseProgress = false;
        this.callbackOnPurchaseSucceeded = null;
        this.callbackOnPurchaseFailed = null;
    }

    /// <summary>
    /// 購入に成功した時のcallback
    /// </summary>
    public Action<string> callbackOnPurchaseSucceeded {
        get;
        set;
    }

    /// <summary>
    /// 購入に失敗した時のcallback
    /// </summary>
    public Action<string> callbackOnPurchaseFailed {
        get;
        set;
    }

    /// <summary>
    /// 初期化が出来ているかどうか
    /// </summary>
    /// <value>
    /// <c>true</c> if is initialized; otherwise, <c>false</c>.
    /// </value>
    public bool isInitialized {
        get {
            return storeController != null && extensionProvider != null;
        }
    }

    /// <summary>
    /// 購入処理中かどうか
    /// </summary>
    /// <value>
    /// <c>true</c> if is purchase progress; otherwise, <c>false</c>.
    /// </value>
    public bool isPurchaseProgress {
        get;
        private set;
    }

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start()
    {

    }

    /// <summary>
    /// すべての商品リストを取得する
    /// </summary>
    /// <value>
    /// すべての商品リスト
    /// </value>
    public Product[] allProducts {
        get {
            return storeController.products.all;
        }
    }

    /// <summary>
    /// IAP初期化
    /// </summary>
    public void Initialize()
    {
        if (this.isInitialized) {
            return;
        }
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		
        Debug.Log("アイテムを追加します");
		
        foreach (var pack in this.currencyAssets.purchasableCurrencyPack) {
            builder.AddProduct(
                pack.name,
                ProductType.Consumable,
                new IDs {
				{pack.productIdOnGooglePlay, GooglePlay.Name},
			}
            );
        }
		
        UnityPurchasing.Initialize(this, builder);
    }
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update()
	{
		
	}

    /// <summary>
    /// 初期化が失敗した時
    /// </summary>
    /// <param name='error'>
    /// エラーステータス
    /// </param>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.LogError("初期化に失敗しました");
        switch (error) {
        case InitializationFailureReason.AppNotKnown:
            Debug.LogError("Is your App correctly uploaded on the relevant publisher console?");
                break;
        case InitializationFailureReason.NoProductsAvailable:
		    Debug.LogError("Billing disable");
                break;
        case InitializationFailureReason.PurchasingUnavailable:
                Debug.LogError("No products available for purchase");
                break;
        }
    }

    /// <summary>
    /// 購入が成功した際のエントリポイント
    /// </summary>
    /// <param name='e'>
    /// 購入アイテム情報
    /// </param>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        Debug.Log(e.purchasedProduct.definition.id + "を購入します");
        if (this.callbackOnPurchaseSucceeded != null) {
            this.callbackOnPurchaseSucceeded(e.purchasedProduct.definition.id);
        }
        isPurchaseProgress = false;
        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// 購入失敗時のエントリポイント
    /// </summary>
    /// <param name='product'>
    /// 購入アイテム情報
    /// </param>
    /// <param name='failureReason'>
    /// 失敗理由
    /// </param>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(product.definition.id + "の購入に失敗しました");
        Debug.LogError("error : " + failureReason);
		
        if (this.callbackOnPurchaseFailed != null) {
            this.callbackOnPurchaseFailed(product.definition.id);
        }
		
        isPurchaseProgress = false;
    }

    /// <summary>
    /// 初期化完了時に呼ばれる
    /// ※IAP側の初期化完了通知。
    /// </summary>
    /// <param name='controller'>
    /// ストアコントローラ
    /// </param>
    /// <param name='extensions'>
    /// 拡張情報
    /// </param>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        storeController = controller;
        extensionProvider = extensions;
		
        Debug.Log("Purchaser初期化が完了しました");
        foreach (var productInfomation in controller.products.all) {
            Debug.Log(productInfomation.definition.id + "が登録されています");
        }
    }

    /// <summary>
    /// 購入を行う
    /// </summary>
    /// <param name='productName'>
    /// The product to purchuse.
    /// </param>
    public void Buy(string productName)
    {
        try {
            if (!this.isInitialized) {				
                throw new Exception("初期化がされていません");
            }
			
            if (isPurchaseProgress) {
                Debug.Log("購入処理中です");
                return;
            }
			
            var product = storeController.products.WithID(productName);
			
            if (product != null && product.availableToPurchase) {
                isPurchaseProgress = true;
                Debug.Log("購入処理開始");
                storeController.InitiatePurchase(product);
            } else {
                throw new Exception(productName + "は存在しません");
            }
        } catch (Exception e) {
            Debug.LogError("error : " + e.Message);
			
            if (this.callbackOnPurchaseFailed != null) {
                this.callbackOnPurchaseFailed(productName);
            }
        }
    }

    /// <summary>
    /// 指定した商品名から商品情報を取得する
    /// </summary>
    /// <param name='productName'>
    /// 商品名 
    /// </param>
    /// <returns>
    /// 商品が存在するなら、商品情報。存在しない場合はnull
    /// </returns>
    public Product GetProduct(string productName)
    {
        return storeController.products.WithID(productName);
    }
}
