/*
 * Declares the same read-only currency pack array as ICurrencyAssets, under another name.
 */
using UnityEngine;

public interface IPurchasableCurrencyAssets {
	PurchasableCurrencyPack [] purchasableCurrencyPack{ get; }
}
